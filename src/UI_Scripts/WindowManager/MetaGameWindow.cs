using LogUtility;
using UnityEngine;
using UserData;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The meta game: the player's collection of monsters, with a way back to the castle.
    /// </summary>
    public class MetaGameWindow : WindowScriptCore<MetaGameWindow>
    {
        public GameObject backButton;
        public UILabel collectionLabel;

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(backButton, OnBackButtonClick);
        }

        public static void ShowMetaCollection()
        {
            WindowSwitcher.GoTo(NAME);
            instance.collectionLabel.text = UserArmyModule.instance.monsters.Count.ToString();
        }

        /// <summary>
        /// The account check's visit: it reads the collection the window shows.
        /// </summary>
        public void AccountCheckTestAction()
        {
            CustomLogger.Log("MetaGameWindow: " + collectionLabel.text + " monsters in the collection");
        }

        public void FakeOnBackButtonClick()
        {
            OnBackButtonClick();
        }

        private void OnBackButtonClick()
        {
            WindowSwitcher.GoToCastle();
        }
    }
}
