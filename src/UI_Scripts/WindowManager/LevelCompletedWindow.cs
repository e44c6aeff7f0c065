/*
 * ShowResult sets the label from the battle's outcome and shows the window; the close button,
 * wired in Start, or FakeClick hides it again.
 */
using UnityEngine;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The result of a battle; a tap closes it.
    /// </summary>
    public class LevelCompletedWindow : WindowScriptCore<LevelCompletedWindow>
    {
        public UILabel resultLabel;
        public GameObject closeButton;

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(closeButton, OnClick);
        }

        public static void ShowResult(bool win)
        {
            // ShowResult is static and writes through instance, so the window object must exist
            // before it is called.
            instance.resultLabel.text = Localization.Localize(win ? "#level_completed_win" : "#level_completed_lose");
            WindowManager.ShowWindow(NAME);
        }

        public void FakeClick()
        {
            OnClick();
        }

        private void OnClick()
        {
            WindowManager.HideWindow(NAME);
        }
    }
}
