/*
 * Paged viewer for a list of log strings. ShowTestLogWindow activates the window, stores the list
 * and shows its last entry. The next and previous buttons then step through the entries, and the
 * ok button hides the window. The label shows the one-based position and the total, such as "3/5".
 */
using System.Collections.Generic;

using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace NewAssets.Scripts.UtilScripts
{
    public class TestLogWindow : MonoBehaviourExt
    {
        private static TestLogWindow _instance;

        public UnityEngine.GameObject ShowNextButton;
        public UnityEngine.GameObject ShowPrevButton;
        public UnityEngine.GameObject OkButton;

        public UnityEngine.GameObject TestButtonLeft;
        public UnityEngine.GameObject TestButtonRight;
        public UnityEngine.GameObject TestButtonLeft1;
        public UnityEngine.GameObject TestButtonRight1;

        public UILabel Log_Text;
        public UILabel Ok_Label;

        private List<string> Session_Log;
        private int cur_index;

        private static TestLogWindow instance
        {
            // GameObject.Find only returns active objects, so the TestLogUI root has to be active,
            // while transform.Find also locates the window when it is inactive; the result is
            // cached after the first lookup.
            get { return _instance == null ? _instance = UnityEngine.GameObject.Find("TestLogUI").transform.Find("TestLogWindow").GetComponent<TestLogWindow>() : _instance; }
        }

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(ShowNextButton, OnNextClick);
            ButtonEventListener.AddFunctionToButton(ShowPrevButton, OnPrevClick);
            ButtonEventListener.AddFunctionToButton(OkButton, OnCloseClick);

            ButtonEventListener.AddFunctionToButton(TestButtonLeft, OnTestButtonLeftClick);
            ButtonEventListener.AddFunctionToButton(TestButtonRight, OnTestButtonRightClick);
            ButtonEventListener.AddFunctionToButton(TestButtonLeft1, OnTestButtonLeftClick1);
            ButtonEventListener.AddFunctionToButton(TestButtonRight1, OnTestButtonRightClick1);
        }

        public static void ShowTestLogWindow(List<string> session_log)
        {
            // The window has to be active for Start to run and register the button handlers.
            instance.gameObject.SetActive(true);
            instance.Session_Log = session_log;
            // An empty list gives index -1, which ShowStringByIndex rejects, leaving the previous
            // text on screen.
            instance.ShowStringByIndex(session_log.Count - 1);
        }

        private void HideTestLogWindow()
        {
            gameObject.SetActive(false);
        }

        private void ShowStringByIndex(int new_index)
        {
            // Out-of-range indices are ignored, so Next on the last entry and Prev on the first
            // leave the page and cur_index unchanged.
            if (new_index >= Session_Log.Count) { return; }
            if (new_index < 0) { return; }

            Log_Text.text = Session_Log[new_index];
            // For index 2 of 5 entries this reads "3/5".
            Ok_Label.text = (new_index + 1).ToString() + '/' + Session_Log.Count.ToString();
            cur_index = new_index;
        }

        private void OnNextClick()
        {
            ShowStringByIndex(cur_index + 1);
        }

        private void OnPrevClick()
        {
            ShowStringByIndex(cur_index - 1);
        }

        private void OnCloseClick()
        {
            HideTestLogWindow();
        }

        private void OnTestButtonLeftClick()
        {
        }

        private void OnTestButtonRightClick()
        {
        }

        private void OnTestButtonLeftClick1()
        {
        }

        private void OnTestButtonRightClick1()
        {
        }
    }
}
