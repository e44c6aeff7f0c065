/*
 * On showing, the window stores the resource and the total the player must reach: the current
 * count plus the shortfall. While an onEnough callback is pending, Update checks each frame
 * whether the count has reached that total; if so, it hides the window and runs the callback once.
 * Closing by hand drops the pending callback before calling onClose.
 */
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UserData;
using UtilScripts;
using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// Tells how much of a resource the player lacks. Closing it calls onClose; once the player holds
    /// enough (after buying more), it closes and onEnough finishes what the player wanted to pay for.
    /// </summary>
    public class NotEnoughWindow : WindowScriptCore<NotEnoughWindow>
    {
        public enum SwitchCondition
        {
            No
        }

        public UILabel amountLabel;
        public GameObject closeButton;

        private ResourceType _resource;
        private int _needed;
        private VoidDelegate _onClose;
        private VoidDelegate _onEnough;

        public static void ShowNotEnoughWindow(ResourceType resource, int amount, VoidDelegate onClose = null, SwitchCondition condition = SwitchCondition.No, bool flag = false, VoidDelegate onEnough = null)
        {
            NotEnoughWindow window = instance;
            window._resource = resource;
            // The target is an absolute count, not the shortfall: a player holding 30 gems who
            // lacks 20 gets a target of 50, which buying 20 gems later meets.
            window._needed = UserResourceModule.instance.GetResourceCount(resource) + amount;
            window._onClose = onClose;
            window._onEnough = onEnough;
            window.amountLabel.text = amount + UserResourcesUtil.GetResourceTextSprite(resource);
            WindowManager.ShowWindow(NAME);
        }

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(closeButton, Close);
        }

        private void Update()
        {
            if (_onEnough != null && UserResourceModule.instance.GetResourceCount(_resource) >= _needed)
            {
                // The callback is cleared before the window is hidden and the callback runs, so a
                // later frame cannot run it a second time.
                VoidDelegate onEnough = _onEnough;
                _onEnough = null;
                WindowManager.HideWindow(NAME);
                onEnough();
            }
        }

        private void Close()
        {
            _onEnough = null;
            WindowManager.HideWindow(NAME);
            _onClose.SafeInvoke();
        }
    }
}
