/*
 * Checks in turn a global switch, whether more than the configured number of days has passed since
 * the stored shown time by server clock, and whether the league lock is open, before the window
 * step.
 */
using Assets.Scripts.UI_Scripts.WindowScripts;
using NewAssets.Scripts.DataClasses.UserData;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;

public class AcceptNotifController {
  public static void TryShowAcceptNotif() {
    if (Constants.show_notif_window == false)
      return;

    if (AttributeModule.instance.acceptNotifWindowShown
      .AddDays(Constants.accept_notif_window_days) < DateTimeModule.ServerNow) {
      if (Constants.accept_notif_window_league_lock.IsUnlocked() == true) {
        bool needToShowWindow = false;
        if (needToShowWindow == true) {
          WindowManager.ShowWindow(WindowScriptCore<AcceptNotifWindow>.NAME,
            null, false, true, false, false);
        }
      }
    }
  }
}
