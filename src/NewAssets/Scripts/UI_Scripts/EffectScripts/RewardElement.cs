/*
 * Shows one reward card in a reward screen and fills it according to the reward type. Init chooses
 * one of three looks: a monster card that can be tapped to open the monster window; a chest sprite
 * with an optional speed-up button that can open the chest for gems; or a plain resource sprite.
 * It then fills the count label. A resource whose rawQuantity is below quantity first shows the
 * raw number and shakes the label. After a delay it plays a rays effect and tweens the number up
 * to the boosted value. Any other reward gets a static text built from countMask, and a second
 * masked text is stored so ApplyCountMask can swap it in later. Create instantiates one of two
 * lazily loaded prefabs under a parent.
 */
using System;
using DataClasses.MonsterPromote;
using UnityEngine;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.Data_Helpers;
using NewAssets.Scripts.UI_Scripts;
using NewAssets.Scripts.UI_Scripts.UIElements;
using NewAssets.Scripts.UtilScripts;
using UserData;
using UtilScripts.ControlScripts;
using UtilScripts;
using UI_Scripts.WindowManager;
using DG.Tweening;
using UtilScripts.Common;

namespace NewAssets.Scripts.UI_Scripts.EffectScripts
{
    public class RewardElement : MonoBehaviourExt
    {
        private static GameObject _prefab = null;

        /// <summary>
        /// Loaded from Resources on first access and cached in the static field, so every element
        /// shares one prefab reference.
        /// </summary>
        private static GameObject prefab
        {
            get
            {
                if (_prefab == null)
                {
                    _prefab = Resources.Load<GameObject>("Prefabs/UIElements/ShockReward");
                }
                return _prefab;
            }
        }
        private static GameObject _seasonEndPrefab;
        /// <summary>
        /// Same lazy caching as prefab, used when Create is asked for the season-end layout.
        /// </summary>
        private static GameObject seasonEndPrefab
        {
            get
            {
                if (_seasonEndPrefab == null)
                {
                    _seasonEndPrefab = Resources.Load<GameObject>("Prefabs/UIElements/SeasonEndReward");
                }
                return _seasonEndPrefab;
            }
        }

        /// <summary>
        /// Text that ApplyCountMask puts on the count label; only the non-boosted branch of Init
        /// fills it, using countMaskApplied with %count% replaced.
        /// </summary>
        private string _maskedCount = string.Empty;
        public UISprite sprite;
        public UILabel Title_TF;
        public UILabel count;
        public BoxCollider cardCollider;
        public GameObject MonsterCountContainer;
        public UILabel monsterCount;

        [Header("Chest")]
        public UISprite chestSprite;
        public UILabel chestAvailabilityLabel;
        public GameObject chestSpeedButton;

        public GameObject ChestCountContainer;
        public UILabel ChestCount;

        [Header("Rays Effect Params")]
        [SerializeField] private Transform effectParent;
        [SerializeField] private float effectLifetime;
        [SerializeField] private Vector3 effectShift;

        [Header("Tween Params")]
        public float fadeAlpha = 0.8f;
        public float fadeTime = 0.6f;
        public Ease fadeEase = Ease.Linear;
        public Ease shakeEase = Ease.InSine;
        /// <summary>
        /// The shake tween drives its amplitude from 0 to shakeMult * fadeTime, e.g. 50 * 0.6 = 30
        /// radians of phase over fadeTime seconds.
        /// </summary>
        public float shakeMult = 50;
        public float shakeXAmpl = 4;
        public float shakeYAmpl = 3;
        public float ANIMATION_TIME = 1.2f;
        /// <summary>
        /// Delay before the rays effect and count-up start; with the defaults this is shorter than
        /// the 0.6 s shake, so the shake is usually still running then.
        /// </summary>
        public float RECOUNT_WAIT_TIME = .5f;
        /// <summary>
        /// Shared by the shake and the count-up tween, so the count-up can finish the shake before
        /// it starts.
        /// </summary>
        Tweener tween;

        public void ApplyCountMask()
        {
            // Meant to be called after Init; it replaces whatever Init put on the label with the
            // stored masked text.
            count.text = _maskedCount;
        }

        public void Init(LevelReward reward, bool chestInstant = false)
        {
            if (Title_TF != null)
            {
                // The title object is shown only when forceShowResourceName is set, but its text
                // is filled either way, falling back to reward.GetName() when title is null or
                // empty.
                Title_TF.gameObject.SetActive(reward.forceShowResourceName);
                Title_TF.text = reward.title.IsNullOrEmpty() ? reward.GetName() : reward.title;
            }
            if (chestSpeedButton != null)
            {
                chestSpeedButton.SetActive(reward.type == LevelReward.RewardType.Chest);
            }
            if (ChestCountContainer != null)
            {
                ChestCountContainer.SetActive(reward.type == LevelReward.RewardType.Chest && reward.quantity > 1);
            }

            // countString is non-empty only for non-chest, non-monster rewards with a non-zero
            // quantity, e.g. 250 gold gives "250", while 0 or a chest gives "".
            var countString = Mathf.Abs(reward.quantity) > 0 && reward.type != LevelReward.RewardType.Chest && reward.type != LevelReward.RewardType.Monster ? reward.quantity + string.Empty : string.Empty;
            if (reward.type == LevelReward.RewardType.Monster)
            {
                if (MonsterCountContainer != null)
                {
                    MonsterCountContainer.SetActive(true);
                }
                sprite.gameObject.SetActive(false);
                chestSprite.gameObject.SetActive(false);
                // The monster card is spawned as a child of this element and scaled and offset in
                // front of it.
                MetaCard card = PrefabCreator.CreateDefault<MetaCard>(transform, "monster", true);
                card.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                card.transform.localPosition = new Vector3(0, 10, -2);

                var mData = UserArmyModule.instance.GetMonster(reward.monsterId);
                // If the player does not own this monster, a fresh one is built for display and
                // its souls are set to the reward quantity.
                if (mData == null)
                {
                    mData = MonsterDataUtils.CreateMonster(reward.monsterId, true, true);
                    mData.souls = reward.quantity;
                }
                if (cardCollider != null)
                {

                    cardCollider.enabled = true;
                    // Tapping opens the monster window in the Promote state; its callback re-inits
                    // the card, so changes made in the window show up here.
                    ButtonEventListener.AddFunctionToButton(gameObject, () =>
                    {
                        MonsterWindow.ShowMonsterWindow(mData, MonsterWindow.State.Promote, () =>
                        {
                            card.Init(mData);
                            card.SetScale(MetaCard.Scale.Big);
                            // Starting from All and subtracting PromoteNum and Promote shows
                            // everything on the card except the two promotion markers; the same
                            // mask is used after the window closes.
                            var mask = Card.ShowState.All;
                            mask = ShowStateHelper.Substract(mask, Card.ShowState.PromoteNum);
                            mask = ShowStateHelper.Substract(mask, Card.ShowState.Promote);
                            card.SetState(mask);
                        }, false);
                    });
                }
                monsterCount.text = reward.quantity + string.Empty;

                mData.discovered = true;
                card.Init(mData);
                card.SetScale(MetaCard.Scale.Big);
                {
                    var mask = Card.ShowState.All;
                    mask = ShowStateHelper.Substract(mask, Card.ShowState.PromoteNum);
                    mask = ShowStateHelper.Substract(mask, Card.ShowState.Promote);
                    card.SetState(mask);
                }
                chestAvailabilityLabel.enabled = false;
            }
            else if (reward.type == LevelReward.RewardType.Chest)
            {
                if (cardCollider != null)
                {
                    cardCollider.enabled = false;
                }
                if (MonsterCountContainer != null)
                {
                    MonsterCountContainer.SetActive(false);
                }
                chestSprite.gameObject.SetActive(true);
                sprite.gameObject.SetActive(false);
                chestSprite.spriteName = reward.GetSprite();
                chestSprite.MakePixelPerfect();
                ChestData chest = ChestDataHelper.GetChestByName(reward.chestName);
                // permission is true only for a real (non-decorative), non-instant chest when the
                // chest module cannot take another chest. In that case the speed-up button shows,
                // the sprite is greyed and the availability label appears.
                bool permission = !reward.decorative && !ChestModule.Instance.canAddChest && !chestInstant;
                if (chestSpeedButton != null)
                {
                    chestSpeedButton.SetActive(permission);


                    ButtonEventListener.AddFunctionToButton(chestSpeedButton, () =>
                    {
                        WindowScriptCore<ChestSpeedupWindow>.instance.ShowChest(chest, (bool confirmed) =>
                        {
                            if (confirmed)
                            {
                                // Confirming in the speed-up window opens one chest right away,
                                // charges gems priced from the chest's openTime and
                                // speedMultiplier, shows its rewards and restores the sprite's
                                // normal look.
                                var rewardList = ChestModule.Instance.OpenChest(chest, false, 1, 1, false, string.Empty);

                                chestSpeedButton.SetActive(false);
                                UserResourceModule.instance.SpendResource(ResourceType.Gems, ChestOwnedData.GetPriceForTime(chest.openTime, chest.speedMultiplier));

                                WindowScriptCore<ChestOpenWindow>.instance.ShowChestRewards(rewardList, chest, () =>
                                {
                                }, false, true, false);
                                chestSprite.color = Color.white;
                                chestSprite.alpha = 1f;
                                chestAvailabilityLabel.enabled = false;
                            }
                        }, reward.quantity, chest.descr, true, null);
                    });

                }
                chestSprite.color = permission ? Color.gray : Color.white;
                chestSprite.alpha = permission ? 0.9f : 1f;
                chestAvailabilityLabel.enabled = permission;

                if (ChestCount != null)
                {
                    // With a dedicated chest-count label, the "x3" style text goes there;
                    // otherwise it overrides countString so the main count label shows it.
                    ChestCount.text = reward.quantity > 1 ? "x" + reward.quantity : string.Empty;
                }
                else
                {
                    countString = reward.quantity > 1 ? "x" + reward.quantity : string.Empty;
                }
            }
            else
            {
                if (cardCollider != null)
                {
                    cardCollider.enabled = false;
                }
                if (MonsterCountContainer != null)
                {
                    MonsterCountContainer.SetActive(false);
                }
                sprite.gameObject.SetActive(true);
                chestSprite.gameObject.SetActive(false);

                sprite.spriteName = reward.GetSprite();
                sprite.MakePixelPerfect();
                chestAvailabilityLabel.enabled = false;
            }

            // Only resources with a boost get the animated path; its label shows plain numbers,
            // and countMask and _maskedCount are not touched.
            if (reward.type == LevelReward.RewardType.Resource && reward.rawQuantity < reward.quantity)
            {
                int countRaw = reward.rawQuantity;
                VoidDelegate animateBoostedResource = () =>
                {
                    var targetCount = reward.quantity;
                    // countRaw is captured once and never updated, so the count tween always runs
                    // from the raw value to reward.quantity.
                    if (countRaw == targetCount)
                    {
                        return;
                    }
                    // `tween` holds whichever of the shake or count tween started last, and this
                    // Kill completes and stops that one, so the shake puts the label back.
                    if (tween != null)
                    {
                        tween.Kill(true);
                    }
                    // Tweens an int from the raw to the boosted quantity over ANIMATION_TIME,
                    // writing each step to the label through UpdateCount.
                    tween = DOTween.To(() => countRaw, UpdateCount, targetCount, ANIMATION_TIME);
                    tween.OnComplete(() => { tween = null; });
                    tween.Play();
                };

                var countPosition = count.transform.localPosition;
                // The rays effect is placed at the label's local position plus the serialized
                // effectShift offset.
                var effectPos = countPosition + effectShift;

                float amplitude = 0f;
                VoidDelegate startShakeEffect = () =>
                {
                    // x wobbles at twice the frequency of y, e.g. with default amplitudes the
                    // label moves up to 4 units sideways and 3 vertically around its rest
                    // position.
                    tween = DOTween.To(() => amplitude, x =>
                    {
                        amplitude = x;
                        var xEffect = Mathf.Sin(amplitude * 2) * shakeXAmpl;
                        var yEffect = Mathf.Cos(amplitude) * shakeYAmpl;

                        count.transform.localPosition = new Vector3(countPosition.x + xEffect, countPosition.y + yEffect, countPosition.z);
                    }, shakeMult * fadeTime, fadeTime).SetEase(shakeEase).OnComplete(() =>
                    {
                        // Whether the shake ends on its own or is completed by Kill(true), the
                        // label is put back at its saved position.
                        count.transform.localPosition = countPosition;
                    });
                };

                // The raw number is visible at once, while the shake starts immediately and the
                // count-up waits RECOUNT_WAIT_TIME.
                UpdateCount(countRaw); // show raw count

                Initializer.WaitForProcedure(RECOUNT_WAIT_TIME, () =>
                {
                    EffectCreator.CreateEffect("Rays_Effect_small", effectParent, effectPos, effectLifetime, false);
                    animateBoostedResource();
                }, string.Empty);

                startShakeEffect();
            }
            else
            {
                if (string.IsNullOrEmpty(reward.countMask))
                {
                    count.text = countString;
                }
                else
                {
                    // countMask wraps the number, with %count% replaced by countString, e.g. a
                    // mask "+%count%" with 250 gives "+250".
                    count.text = reward.countMask.Replace("%count%", countString);
                }

                if (string.IsNullOrEmpty(reward.countMaskApplied))
                {
                    _maskedCount = countString;
                }
                else
                {
                    // Stored rather than shown here; ApplyCountMask puts it on the label later.
                    _maskedCount = reward.countMaskApplied.Replace("%count%", countString);
                }
            }
        }

        void UpdateCount(int newCount)
        {
            count.text = newCount.ToString();
        }

        public static RewardElement Create(Transform parent, bool seasonEnd = false)
        {
            // Scale is copied from the chosen prefab.
            GameObject go = Instantiate<GameObject>(seasonEnd ? seasonEndPrefab : prefab);
            go.transform.localScale = (seasonEnd ? seasonEndPrefab : prefab).transform.localScale;
            // The local position and scale are kept under the parent.
            go.transform.SetParent(parent, false);

            // Returns the RewardElement on the instance's root object; the caller still has to
            // call Init.
            return go.GetComponent<RewardElement>();
        }
    }
}
