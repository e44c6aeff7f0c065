/*
 * Watches application focus and pause events, passing the new focus state to every subscribed
 * callback and logging session start or end statistics once a profile is loaded. On non-mobile
 * platforms it also times how long the app stays unfocused and shows the reset window past a
 * configured limit. While the static Locked flag is true, neither OnStateChanged nor Reset acts;
 * Locked starts true and Reset sets it.
 */
using LogUtility;
using NewAssets.Scripts.DataClasses.UserData;
using System;
using System.Collections.Generic;
using UI_Scripts.WindowManager;
using UnityEngine;

public class ActivityMonitor : MonoBehaviour {

  public delegate void FocusStateChanged(bool isFocused);

  // Values:
  // -2 - Not read yet, taken from the settings on first use
  // -1 - No inactivity reset
  private float _timeout = -2;

  private bool Active = true;

  public static bool Locked = true;

  public static bool Focused = true;

  public static Dictionary<string, FocusStateChanged> eventsList = new Dictionary<string, FocusStateChanged>();

  private DateTime lastUpdate;

  private bool isActive = true;

  /// <summary>
  /// A second Subscribe with an id already present is ignored, so the first callback stays
  /// registered.
  /// </summary>
  public static void Subscribe(string id, FocusStateChanged callback) {
    if (!eventsList.ContainsKey(id)) {
      eventsList.Add(id, callback);
    }
  }

  public static void Unsubscribe(string id) {
    if (eventsList.ContainsKey(id)) {
      eventsList.Remove(id);
    }
  }

  /// <summary>
  /// Reads the configured timeout once, on first access, and keeps it; a configured value of -1
  /// turns the inactivity reset off.
  /// </summary>
  private float timeout {
    get {
      if (_timeout == -2)
        _timeout = Constants.inactivity_time_to_reset;
      return _timeout;
    }
  }

  public static bool FakeActivity { get; set; }

  private void OnStateChanged(bool isActiveNow) {
    // Repeated reports of the same state return early, so lastUpdate keeps the moment focus was
    // first lost.
    if (Locked || !Constants.Inited || timeout == -1 || isActive == isActiveNow)
      return;

    isActive = isActiveNow;

    if (isActive || FakeActivity) {
      // MinValue means no inactive moment was recorded yet, so the first activation cannot trigger
      // a reset.
      if (lastUpdate == DateTime.MinValue)
        return;

      // Example: a timeout of 300 with 420 seconds unfocused calls Reset; 120 seconds only logs a
      // warning.
      if ((DateTime.Now - lastUpdate).TotalSeconds >= timeout)
        Reset();
      else
        CustomLogger.LogWarning((DateTime.Now - lastUpdate).TotalSeconds + " inactivity time!");
    }
    else {
      lastUpdate = DateTime.Now;
    }
  }

  private void Reset() {
    if (Locked)
      return;

    if (!Active) {
      CustomLogger.LogWarning("Reset() call suppressed");
      return;
    }

    Locked = true;
    CustomLogger.LogWarning("Showing reset window!");
    NetworkErrorWindow.Instance.ShowReset();
    Locked = true;
  }

  private void OnApplicationFocus(bool focus) {
    LogSession(focus);
    if (!Application.isMobilePlatform) {
      OnStateChanged(focus);
    }
    Focused = focus;

    CustomLogger.LogWarning("IsFocused: " + focus);

    foreach (FocusStateChanged item in eventsList.Values) {
      if (item != null) {
        item(focus);
      }
    }

  }

  private void OnApplicationPause(bool pause) {
    LogSession(!pause);
    if (!Application.isMobilePlatform) {
      OnStateChanged(!pause);
    }
    Focused = !pause;

    CustomLogger.LogWarning("IsFocused: " + !pause);

    foreach (FocusStateChanged item in eventsList.Values) {
      if (item != null) {
        item(!pause);
      }
    }
  }

  private void LogSession(bool start = true) {
    if (LoadingScreen.ProfileLoaded) {
      if (start) {
        NortetiaClient.StatisticsHandler.instance.SessionStartedStatistics();
        CustomLogger.LogWarning("Logging session start stats.");
      }
      else {
        NortetiaClient.StatisticsHandler.instance.SessionEndedStatistics();
        CustomLogger.LogWarning("Session end logging.");
      }
    }
  }
}
