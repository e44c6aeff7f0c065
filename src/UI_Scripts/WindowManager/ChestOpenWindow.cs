/*
 * Fills the chest window for one opening and shows it: the title is localized from the chest's
 * name, and the card list is rebuilt from the rewards. The close button, wired in Start, hides the
 * window and then runs the stored callback.
 */
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UI_Scripts.EffectScripts;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// An opened chest: its name and a card for each of its rewards. Closing it calls back.
    /// </summary>
    public class ChestOpenWindow : WindowScriptCore<ChestOpenWindow>
    {
        public UILabel titleLabel;
        public Transform grid;
        public GameObject closeButton;

        public readonly List<RewardElement> cards = new List<RewardElement>();

        private VoidDelegate _onClose;

        /// <summary>
        /// The flags the callers pass change nothing here.
        /// </summary>
        public void ShowChestRewards(List<LevelReward> rewards, ChestData chest, VoidDelegate onClose, bool flag1, bool flag2, bool flag3)
        {
            _onClose = onClose;
            titleLabel.text = Localization.Localize("#chest_" + chest.name);
            // The cards of an earlier opening are destroyed and the list cleared first, so a
            // window shown again lists only this chest's rewards, one card each; an empty reward
            // list leaves the grid empty.
            foreach (RewardElement card in cards)
                Destroy(card.gameObject);
            cards.Clear();
            foreach (LevelReward reward in rewards)
            {
                RewardElement card = RewardElement.Create(grid);
                card.Init(reward, true);
                cards.Add(card);
            }
            WindowManager.ShowWindow(NAME);
        }

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(closeButton, Close);
        }

        private void Close()
        {
            WindowManager.HideWindow(NAME);
            _onClose.SafeInvoke();
        }
    }
}
