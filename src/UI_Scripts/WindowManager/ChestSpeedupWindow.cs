using System;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UserData;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// Offers to open a chest at once for gems. Confirming answers true when the player holds the price,
    /// and offers more gems otherwise; closing answers false.
    /// </summary>
    public class ChestSpeedupWindow : WindowScriptCore<ChestSpeedupWindow>
    {
        public UILabel descrLabel;
        public UILabel countLabel;
        public UILabel priceLabel;
        public GameObject confirmButton;
        public GameObject closeButton;

        private int _price;
        private Action<bool> _onResult;

        /// <summary>
        /// The flag and the extra the callers pass change nothing here.
        /// </summary>
        public void ShowChest(ChestData chest, Action<bool> onResult, int quantity, string descr, bool flag, object extra)
        {
            _onResult = onResult;
            _price = ChestOwnedData.GetPriceForTime(chest.openTime, chest.speedMultiplier);
            descrLabel.text = Localization.Localize(descr);
            countLabel.text = "x" + quantity;
            priceLabel.text = _price + UserResourcesUtil.GetResourceTextSprite(ResourceType.Gems);
            WindowManager.ShowWindow(NAME);
        }

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(confirmButton, Confirm);
            ButtonEventListener.AddFunctionToButton(closeButton, () => Answer(false));
        }

        private void Confirm()
        {
            int gems = UserResourceModule.instance.GetResourceCount(ResourceType.Gems);
            if (gems >= _price)
                Answer(true);
            else
                NotEnoughWindow.ShowNotEnoughWindow(ResourceType.Gems, _price - gems);
        }

        private void Answer(bool confirmed)
        {
            WindowManager.HideWindow(NAME);
            _onResult(confirmed);
        }
    }
}
