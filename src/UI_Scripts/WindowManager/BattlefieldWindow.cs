using MyVisual;
using NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers;
using UnityEngine;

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
    }
}
