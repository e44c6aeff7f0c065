/*
 * Offers a gem-priced refresh of a dungeon boss level. The static entry point fills the labels
 * from the level data, shows the window and reuses the start window's fly-in animation from the
 * element's position. The price is the base refresh cost multiplied by the tier number that the
 * shared slider helper writes into the tier label, and during events also by an event coefficient,
 * so Init must run that helper before pricing. Refresh charges through the stored dungeon element,
 * hides this window and asks the element to show its level start; if the player is short of gems,
 * the not-enough window opens instead.
 */
using LogUtility;
using BattlefieldScripts;
using BattlefieldScripts.Actions;
using MyVisual;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;

using NewAssets.Scripts.UI_Scripts.UIElements;
using NewAssets.Scripts.UtilScripts;
using System;
using System.Collections.Generic;
using UnityEngine;
using UtilScripts.Common;
using UtilScripts.ControlScripts;
using Random = UnityEngine.Random;
using LevelData = NewAssets.Scripts.DataClasses.MapData.LevelData;

namespace UI_Scripts
{
    namespace WindowManager
    {
            public class DungeonBossRefreshWindow : WindowScriptCore<DungeonBossRefreshWindow>
            {
                private const ResourceType ResourcePrice = ResourceType.Gems;

                private const float DUNGEON_START_DELAY = 1.0f; //время задержки появления окна первого уровня после окна перечня уровней самой главы
                private const string LOCALIZATION_STRING = "#dungeon_boss_refresh_string";

                public UIPanel thisPanel;
                public ChangeStateButton refreshButton;
                public ChangeStateButton closeButton;
                public GameObject bgButton;

                public UILabel wlName;
                public UILabel levelSkill;

                public UISlider masterProgress;
                public UILabel masterProgressLabel;
                public UILabel masterTier;

                public AnimatedMonster monsterAnimation;

                public UILabel refreshButtonLabel;
                public UILabel refreshPriceLabel;

                private DungeonElement elementToRefresh;
                private LevelData levelData;
                private int monsterLevel = 1;

                /// <summary>
                /// Init runs before the window is shown, so the labels and the price are already
                /// filled when it appears.
                /// </summary>
                public static void ShowBossRefreshWindow(DungeonElement elem, LevelData data)
                {
                    instance.Init(elem, data);
                    WindowManager.ShowWindow(NAME);
                    DungeonStartWindow.Animate(instance.monsterAnimation, elem.transform.position, instance.thisPanel);
                }

                private void Start()
                {
                    ButtonEventListener.AddFunctionToButton(refreshButton, Refresh);
                    ButtonEventListener.AddFunctionToButton(closeButton, OnCloseButtonClicked);
                    ButtonEventListener.AddFunctionToButton(bgButton, OnCloseButtonClicked);
                }

                /// <summary>
                /// Example: a base cost of 10, a tier label of "3" and an event coefficient of 2
                /// give 10 * 3 * 2 = 60; outside events the coefficient is 1, which gives 30. If
                /// the label is not an integer or no level data is stored, the base cost is
                /// returned unmultiplied.
                /// </summary>
                private int RefreshPrice()
                {
                    int price = Constants.dungeon_boss_refresh_cost;
                    int resMul;

                    var extraMul = DungeonsWindow.isEvent ? Constants.dungeon_event_refresh_coef : 1;

                    var parsed = int.TryParse(masterTier.text, out resMul);
                    if (levelData != null && parsed)
                    {
                        price *= resMul * extraMul;
                    }
                    return price;
                }

                /// <summary>
                /// The price is recomputed on every check from the current tier label, and holding
                /// exactly the price is enough.
                /// </summary>
                private bool HasEnoughMoney()
                {
                    return UserData.UserResourceModule.instance.GetResourceCount(ResourceType.Gems) >= RefreshPrice();
                }

                private void Init(DungeonElement elem, LevelData data)
                {
                    instance.elementToRefresh = elem;
                    instance.levelData = data;

                    wlName.text = data.enemyArmy.warlord.GetName();

                    // This writes the tier label that both the monster level parse and
                    // RefreshPrice read, so it must stay ahead of them.
                    DungeonStartWindow.SetSliderText(data, masterProgress, masterTier, masterProgressLabel);

                    monsterLevel = MyUtil.SafeParseInt(masterTier.text, 1);
                    monsterAnimation.Init(data.enemyArmy.warlord, null);

		    levelSkill.text = DungeonStartWindow.GetDescriptionString(data);

                    refreshButtonLabel.text = Localization.Localize(LOCALIZATION_STRING);
                    refreshPriceLabel.text = RefreshPrice() + "[gem]";
                }

                /// <summary>
                /// On success the element is marked opened, this window is hidden, and only then is
                /// the element asked to show the level start. If the charge fails, the window stays
                /// open and only an error is logged.
                /// </summary>
                private void Refresh()
                {
                    if (HasEnoughMoney())
                    {
                        var refreshed = elementToRefresh.RefreshLevel(ResourcePrice, RefreshPrice());

                        if (refreshed)
                        {
                            elementToRefresh.SetOpened(true, true);

                            OnCloseButtonClicked();

                            elementToRefresh.ShowLevelStartDelayed();
                        }
                        else
                            CustomLogger.LogError("Error while trying to refresh dungeon level.");
                    }
                    else
                        NotEnoughWindow.ShowNotEnoughWindow(ResourcePrice, RefreshPrice(), OnCloseButtonClicked, NotEnoughWindow.SwitchCondition.No);
                }

                /// <summary>
                /// Waits the delay, then opens the start window for the stored level at the world
                /// origin.
                /// </summary>
                private System.Collections.IEnumerator DelayedCallback()
                {
                    yield return new WaitForSeconds(DUNGEON_START_DELAY);

                    DungeonStartWindow.ShowLevelStart(levelData, Vector3.zero);
                }

                private void OnCloseButtonClicked()
                {
                    WindowManager.HideWindow(NAME, true);
                }
            }
    }
}
