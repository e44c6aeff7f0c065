using NortetiaClient;
using UnityEngine;
using UserData;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The PvP screen: on opening it asks the server for an opponent for the player's army; once one is
    /// found, the fight button starts the battle against it.
    /// </summary>
    public class PvPWindow : WindowScriptCore<PvPWindow>
    {
        public GameObject fightButton;

        private ArmyData _opponent;

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(fightButton, OnFightClick);
        }

        private void OnEnable()
        {
            _opponent = null;
            PvPHandler.instance.FindOpponent(UserArmyModule.instance.GetArmyData(), opponent => _opponent = opponent);
        }

        public bool CanStartPvP()
        {
            return _opponent != null;
        }

        public void FakeFightClick()
        {
            OnFightClick();
        }

        private void OnFightClick()
        {
            if (CanStartPvP())
                WindowSwitcher.GoToPvPFight(_opponent);
        }
    }
}
