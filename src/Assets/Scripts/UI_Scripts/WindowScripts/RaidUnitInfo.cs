/*
 * Shows a popup for one raid force on the raid map with its owner's name, the time left until it
 * arrives or returns, and its troop power or hidden state, and sells paid discover and hide
 * actions. Init fills the labels, starts a half-second timer refresh, works out the button states
 * and closes RaidInfoWindow. Each click handler stops on a locked button, then runs its action
 * delegate at once if the player holds enough of the resource, or hands the shortfall and the
 * delegate to NotEnoughWindow. An action spends the resource and bumps its counter before the
 * server replies, then calls RaidsModule.ChangeTroopsHiding. The reply callback either takes the
 * server's counts or rolls back the counter and refunds the price.
 */
using System;
using System.Collections;
using Assets.Scripts.DataClasses.RaidsData;
using Assets.Scripts.DataClasses.UserData;
using Assets.Scripts.Data_Helpers;
using Assets.Scripts.Managers;
using UI_Scripts.WindowManager;
using MyVisual;
using NewAssets.Scripts.UtilScripts;
using Newtonsoft.Json;
using NortetiaClient;
using NortetiaClient.Core;
using UnityEngine;
using UserData;
using UtilScripts;
using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace Assets.Scripts.UI_Scripts.WindowScripts
{
    [DefaultPrefab("Prefabs/UIElements/RaidUnitInfo")]
    public class RaidUnitInfo : MonoBehaviourExt
    {
        [SerializeField] private UISprite BG;
        [SerializeField] private ChangeStateButton CloseButton;
        [SerializeField] private UILabel PlayerName_TF;
        [SerializeField] private UILabel Arrive_TF;
        [SerializeField] private UILabel Troops_TF;
        [SerializeField] private UISprite TroopsHidden;

        [Header("Buttons")]
        [SerializeField] private UILabel DiscoverButtonPrice;
        [SerializeField] private ChangeStateButton DiscoverButton;
        [SerializeField] private UILabel HideButtonPrice;
        [SerializeField] private ChangeStateButton HideButton;
        [SerializeField] private UILabel SpeedupButtonPrice;
        [SerializeField] private ChangeStateButton SpeedupButton;

        /// <summary>
        /// The caller reads this through OffsetY, which subtracts Locked_ChangeOffset when no
        /// button is usable: with the defaults, 88 - 34 = 54.
        /// </summary>
        [SerializeField] private float offsetY = 88;
        [SerializeField] private float offsetY_IfBot = 15f;
        /// <summary>
        /// Replaces only the Y scale of BG while every button is locked or inactive; X and Z keep
        /// their captured values.
        /// </summary>
        [SerializeField] private float BG_LockedScale = 144f;
        [SerializeField] private float Locked_ChangeOffset = 34f;

        /// <summary>
        /// A zero vector means the scale has not been captured yet, so Init records the prefab's
        /// scale only once and a shrunken BG never becomes the baseline.
        /// </summary>
        private Vector3 bgInitScale = Vector3.zero;
        private RaidForceData _data;
        private VoidDelegate _onClose;
        /// <summary>
        /// Started on the first Init and reused by later calls, so repeated Init does not stack
        /// timer loops.
        /// </summary>
        private Coroutine timeoutCheckCoroutine;
        /// <summary>
        /// Both prices are cached by UpdateButtons and read by the click handlers and by the refund
        /// paths of the server callbacks.
        /// </summary>
        private int discoverPrice;
        private int hiddenPrice;
        /// <summary>
        /// Set by UpdateButtons, so OffsetY is only meaningful after Init has run.
        /// </summary>
        private bool allButtonLocked = false;

        void Start()
        {
            ButtonEventListener.AddFunctionToButton(CloseButton, CloseButtonClick);
            ButtonEventListener.AddFunctionToButton(DiscoverButton, DiscoverButtonClick);
            ButtonEventListener.AddFunctionToButton(HideButton, HideButtonClick);
            ButtonEventListener.AddFunctionToButton(SpeedupButton, SpeedupButtonClick);
        }

        public void HideRaidUnitInfo()
        {
            // Closing is left entirely to the callback given to Init; this component does not
            // deactivate itself here.
            _onClose.SafeInvoke();
        }

        public float OffsetY
        {
            get { return allButtonLocked ? offsetY - Locked_ChangeOffset : offsetY; }
        }

        public float OffsetY_IfBot
        {
            get { return offsetY_IfBot; }
        }

        public void Init(RaidForceDataVisual data, VoidDelegate onClose)
        {
            if (bgInitScale == Vector3.zero)
            {
                bgInitScale = BG.transform.localScale;
            }

            SpeedupButton.gameObject.SetActive(false);

            _onClose = onClose;
            // _data must be set before UpdateTimer, UpdatePower and UpdateButtons, which all read
            // it.
            _data = data;
            PlayerName_TF.text = data.ProfileName;

            UpdateTimer();
            UpdatePower();

            if (timeoutCheckCoroutine == null)
            {
                // The coroutine runs on Initializer.instance rather than on this component, so
                // deactivating this GameObject does not stop it.
                timeoutCheckCoroutine = Initializer.instance.StartCoroutine(CheckTimer());
            }

            UpdateButtons();

            global::UI_Scripts.WindowManager.WindowManager.HideWindow(WindowScriptCore<RaidInfoWindow>.NAME, true, false);
        }

        private void UpdatePower()
        {
            // Either a negative power or the Hidden flag counts as hidden, but the force's owner
            // (IsMe) still sees the number in the label.
            bool isHidden = _data.Power < 0 || _data.Hidden;

            Troops_TF.text = isHidden && !_data.IsMe ? Localization.Localize("#raids_unit_troops_hidden") : Localization.Localize("#raids_unit_troops").Replace("%val%", _data.Power.ToString());
            TroopsHidden.spriteName = isHidden ? "eye_icon" : "eye_open_icon"; 
        }

        public void UpdateButtons()
        {
            // A count of zero or less gives a multiplier of 1, otherwise the count plus one: with
            // a base cost of 50 and TimesDiscovered of 2, the price is 50 * 3 = 150.
            int discoveredTimes = _data.TimesDiscovered <= 0 ? 1 : _data.TimesDiscovered + 1;
            string moneyIcon = UserResourcesUtil.GetResourceTextSprite(RaidConstantsDataHelper.raid_scout_base_cost_type);
            discoverPrice = RaidConstantsDataHelper.raid_scout_base_cost_value * discoveredTimes;
            DiscoverButtonPrice.text = discoverPrice + moneyIcon;

            bool isHidden = _data.Power < 0 || _data.Hidden;
            // Discover is offered only for another player's hidden force, and it is locked
            // whenever the force is visible.
            DiscoverButton.SetLocked(!isHidden);
            DiscoverButton.gameObject.SetActive(!_data.IsMe && isHidden);

            // Hide is offered only for the player's own visible force.
            HideButton.gameObject.SetActive(_data.IsMe && !isHidden);
            HideButton.SetLocked(isHidden);

            int hideTimes = _data.TimesHidden <= 0 ? 1 : _data.TimesHidden + 1;
            string hideMoneyIcon = UserResourcesUtil.GetResourceTextSprite(RaidConstantsDataHelper.raid_hide_base_cost_type);
            hiddenPrice = RaidConstantsDataHelper.raid_hide_base_cost_value * hideTimes;
            HideButtonPrice.text = hiddenPrice + hideMoneyIcon;

            // True when each button is locked or inactive; isActiveAndEnabled already reflects the
            // SetActive calls made just above.
            allButtonLocked = ((HideButton.lockedState || !HideButton.isActiveAndEnabled) &&
                               (DiscoverButton.lockedState || !DiscoverButton.isActiveAndEnabled));

            BG.transform.localScale = allButtonLocked ? new Vector3(bgInitScale.x, BG_LockedScale, bgInitScale.z) : bgInitScale;
        }

        private IEnumerator CheckTimer()
        {
            // Loops until the coroutine is stopped: each pass refreshes the label and then waits
            // 0.5 seconds of scaled game time.
            while (true)
            {
                UpdateTimer();
                yield return new WaitForSeconds(0.5f);
            }
        }

        private void UpdateTimer()
        {
            // An outbound force counts down to ArriveTime and a returning one to ComeBackTime,
            // both measured against server time. Ninety seconds left shows a formatted time; zero
            // or less shows the "soon" text instead.
            var remainTime = (_data.IsGoToFight ? _data.ArriveTime : _data.ComeBackTime) - DateTimeModule.ServerNow;
            Arrive_TF.text = remainTime.TotalSeconds > 0 ? RaidsUtil.GetDateFormatForRaidMap(remainTime) : Localization.Localize("#raid_unit_info_force_will_be_soon");
        }

        private void CloseButtonClick()
        {
            HideRaidUnitInfo();
        }

        private void SpeedupButtonClick()
        {
            int gemCount = UserResourceModule.instance.GetResourceCount(RaidConstantsDataHelper.raid_speedup_cost_type);
            int needResource = hiddenPrice;
            // A locked button only shows floating text and returns before any resource is checked
            // or spent.
            if (SpeedupButton.lockedState)
            {
                MyUtil.ShowFlyText(SpeedupButton.gameObject.transform, Localization.Localize("#raid_unit_info_can_not_speedup"), new Vector3(0, 0, -15f), 1, true, 6f);
                return;
            }

            VoidDelegate speedupDel = delegate
            {
                SpeedupButton.SetLocked(true);
                SoundManager.Play("int_army_change");
                ProfileHandler.Instance.RegisterAction(ProfileHandler.ActionType.SpeedupRaidForces, string.Empty);
                UserResourceModule.instance.SpendResource(RaidConstantsDataHelper.raid_speedup_cost_type, needResource);
                _data.TimesHidden++;
                _data.Hidden = true;
                UpdateButtons();
            };

            // With enough resource the action runs now; otherwise NotEnoughWindow gets the missing
            // amount, for example 50 needed - 30 held = 20, along with the delegate.
            if (gemCount >= needResource)
            {
                speedupDel();
            }
            else
            {
                NotEnoughWindow.ShowNotEnoughWindow(RaidConstantsDataHelper.raid_speedup_cost_type, needResource - gemCount, null, NotEnoughWindow.SwitchCondition.No, false, speedupDel);
            }
        }

        private void DiscoverButtonClick()
        {
            int gemCount = UserResourceModule.instance.GetResourceCount(RaidConstantsDataHelper.raid_scout_base_cost_type);
            int needResource = discoverPrice;
            if (DiscoverButton.lockedState)
            {
                MyUtil.ShowFlyText(DiscoverButton.gameObject.transform, Localization.Localize("#raid_unit_info_can_not_discover"), new Vector3(0, 0, -15f), 1, true, 6f);
                return;
            }


            // Spends the resource and increments TimesDiscovered before the server answers;
            // DiscoveredTroops later either confirms these changes or reverses them.
            VoidDelegate discoverDel = delegate
            {
                SoundManager.Play("int_army_change");

                RaidsModule.instance.ChangeTroopsHiding(_data, false, discoverPrice, DiscoveredTroops);
                ProfileHandler.Instance.RegisterAction(ProfileHandler.ActionType.DiscoverRaidForces, string.Empty);

                UserResourceModule.instance.SpendResource(RaidConstantsDataHelper.raid_scout_base_cost_type, needResource);
                _data.TimesDiscovered++;
                TroopsHidden.spriteName = "eye_open_icon";
                UpdateButtons();
                // UpdateButtons would unlock Discover because the force is still flagged hidden
                // until the reply arrives, so it is locked again afterwards.
                DiscoverButton.SetLocked(true);
            };

            if (gemCount >= needResource)
            {
                discoverDel();
            }
            else
            {
                NotEnoughWindow.ShowNotEnoughWindow(RaidConstantsDataHelper.raid_scout_base_cost_type, needResource - gemCount, null, NotEnoughWindow.SwitchCondition.No, false, discoverDel);
            }
        }

        private void HideButtonClick()
        {
            int gemCount = UserResourceModule.instance.GetResourceCount(RaidConstantsDataHelper.raid_hide_base_cost_type);
            int needResource = hiddenPrice;
            if (HideButton.lockedState)
            {
                MyUtil.ShowFlyText(HideButton.gameObject.transform, Localization.Localize("#raid_unit_info_can_not_hide"), new Vector3(0, 0, -15f), 1, true, 6f);
                return;
            }

            VoidDelegate hideDel = delegate
            {
                SoundManager.Play("int_army_change");

                // The server request comes first, while the local counter, Hidden flag and icon
                // are changed at once so the panel reflects the hide before the reply.
                RaidsModule.instance.ChangeTroopsHiding(_data, true, hiddenPrice, HidedTroops);
                ProfileHandler.Instance.RegisterAction(ProfileHandler.ActionType.HideRaidForces, string.Empty);

                UserResourceModule.instance.SpendResource(RaidConstantsDataHelper.raid_hide_base_cost_type, needResource);
                _data.TimesHidden++;
                _data.Hidden = true;
                TroopsHidden.spriteName = "eye_icon";
                UpdateButtons();
                HideButton.SetLocked(true);
            };

            if (gemCount >= needResource)
            {
                hideDel();
            }
            else
            {
                NotEnoughWindow.ShowNotEnoughWindow(RaidConstantsDataHelper.raid_hide_base_cost_type, needResource - gemCount, null, NotEnoughWindow.SwitchCondition.No, false, hideDel);
            }
        }

        /// <summary>
        /// On success the server's counters and power replace the local values and Hidden is
        /// cleared, which makes UpdateButtons hide the Discover button and UpdatePower show the
        /// number.
        /// </summary>
        private void DiscoveredTroops(RaidsHandler.ChangeTroopsHidingResponce responce, NortetiaError error)
        {
            if (error.noError)
            {
                _data.TimesDiscovered = responce.times_discovered;
                _data.TimesHidden = responce.times_hidden;
                _data.Power = responce.power;
                _data.Hidden = false;
                UpdateButtons();
                UpdatePower();
            }
            else
            {
                // On failure this undoes the optimistic increment so the price drops back,
                // restores the closed-eye icon and returns discoverPrice to the player.
                _data.TimesDiscovered--;
                UpdateButtons();
                TroopsHidden.spriteName = "eye_icon";
                UserResourceModule.instance.ChangeResource(RaidConstantsDataHelper.raid_scout_base_cost_type, discoverPrice);
                ProfileHandler.Instance.RegisterAction(ProfileHandler.ActionType.DiscoverForces, string.Empty);
            }
        }

        private void HidedTroops(RaidsHandler.ChangeTroopsHidingResponce responce, NortetiaError error)
        {
            if (error.noError)
            {
                // On success only the counters are taken from the server; Hidden stays true as set
                // when the action ran.
                _data.TimesDiscovered = responce.times_discovered;
                _data.TimesHidden = responce.times_hidden;
                UpdateButtons();
                UpdatePower();
            }
            else
            {
                // On failure this undoes the increment and the Hidden flag, so the Hide button
                // becomes usable again, and returns hiddenPrice to the player.
                _data.TimesHidden--;
                _data.Hidden = false;
                UpdateButtons();
                TroopsHidden.spriteName = "eye_open_icon";
                UserResourceModule.instance.ChangeResource(RaidConstantsDataHelper.raid_hide_base_cost_type, hiddenPrice);
                ProfileHandler.Instance.RegisterAction(ProfileHandler.ActionType.HideRaidForces, string.Empty);
            }
        }
    }
}
