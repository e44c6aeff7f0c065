using System.Collections;
using BattlefieldScripts;
using MyVisual;
using NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers;
using UnityEngine;
using UserData;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The battle screen: the hands of cards, the turn, the side to move and the battle's buttons.
    /// </summary>
    public class BattlefieldWindow : WindowScriptCore<BattlefieldWindow>
    {
        [System.Flags]
        public enum ButtonStates
        {
            None = 0,
            Autocomplete = 1,
            ReplayStep = 2,
            Dialog = 4
        }

        public HandController handController;
        public SkillHandController skillController;
        public GameObject replayStepButton;
        public GameObject darkOverlay;
        public GameObject leftSideMark;
        public GameObject rightSideMark;
        public UILabel turnLabel;
        public GameObject dialog;
        public ChangeStateButton autocompleteButton;

        public void SetDark(bool dark)
        {
            darkOverlay.SetActive(dark);
        }

        public void SetActiveSide(bool leftActive)
        {
            leftSideMark.SetActive(leftActive);
            rightSideMark.SetActive(!leftActive);
        }

        public void SetTurnLabel(int turn)
        {
            turnLabel.text = turn.ToString();
        }

        public void SetDialogState(bool enabled)
        {
            dialog.SetActive(enabled);
        }

        public void SetAutocompleteState(bool shown, bool active)
        {
            autocompleteButton.gameObject.SetActive(shown);
            autocompleteButton.SetLocked(!active);
        }

        /// <summary>
        /// The battle that is played out, or was: each battle is auto-fought once.
        /// </summary>
        private FieldScriptWrapper.StartBattleArmyParams _autoFought;

        public bool CanStartFakeAutoFight()
        {
            return WindowSwitcher.CurrentBattle != null && WindowSwitcher.CurrentBattle != _autoFought;
        }

        public void FakeAutoFight()
        {
            if (!CanStartFakeAutoFight())
                return;
            _autoFought = WindowSwitcher.CurrentBattle;
            StartCoroutine(AutoFight(UserArmyModule.instance.GetArmyData(), _autoFought.enemyArmy));
        }

        /// <summary>
        /// Plays the battle out by itself, one turn a second for each unit of the two armies, the sides
        /// moving in turn; the stronger army wins, the player's on a tie.
        /// </summary>
        private IEnumerator AutoFight(ArmyData mine, ArmyData enemy)
        {
            int turns = Units(mine) + Units(enemy);
            for (int turn = 1; turn <= turns; turn++)
            {
                SetTurnLabel(turn);
                SetActiveSide(turn % 2 == 1);
                yield return new WaitForSeconds(1f);
            }
            LevelCompletedWindow.ShowResult(mine.GetArmyPower() >= enemy.GetArmyPower());
        }

        private static int Units(ArmyData army)
        {
            return army.monsters.Count + (army.warlord == null ? 0 : 1);
        }
    }
}
