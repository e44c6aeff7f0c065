/*
 * Shows the pre-battle window for a dungeon level and hosts the static helpers that the boss
 * refresh window shares: the fly-in animation, the mastery slider with its tier text, and the
 * warlord skill text. ShowLevelStart calls Init, which builds the enemy army, derives a difficulty
 * hint from the power ratio, decides whether auto-fight is offered, stores the level and fills the
 * labels; the window is then shown and animated. The fight buttons pass the stored level and army
 * to the battle, so they depend on Init having run first.
 */
using LogUtility;
using BattlefieldScripts;
using BattlefieldScripts.Actions;
using DG.Tweening;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.UI_Scripts.UIElements;
using System;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;
using UtilScripts.ControlScripts;
using LevelData = NewAssets.Scripts.DataClasses.MapData.LevelData;


namespace UI_Scripts
{
    namespace WindowManager
    {
            public class DungeonStartWindow : WindowScriptCore<DungeonStartWindow>
            {
                //UI widgets
                public UIPanel thisPanel;

                public UILabel wlName;
                public UILabel levelSkill;

                public UISlider masterProgress;
                public UILabel masterProgressLabel;
                public UILabel masterTier;

                public AnimatedMonster monsterAnimation;

                public GameObject fightButton;

                public GameObject autofightButton;
                public UILabel bottomHint;
                public GameObject closeButton;
                public GameObject bgButton;

                public float RecommendedMight;

                private LevelData _data;

                /// <summary>
                /// The monster moves and scales over timeMon (0.5 s), while the panel waits
                /// timeWait (0.25 s) and then fades in over timeButt (0.25 s), so both finish at
                /// 0.5 s.
                /// </summary>
                private static float timeMon = 0.5f;
                private static float timeWait = 0.25f;
                private static float timeButt = 0.25f;
                private static Ease easePos = Ease.OutQuint;
                private static Ease easePosY = Ease.OutQuint;
                private static Ease easeScale = Ease.OutQuint;
                private const float endYPos = 0.0f;
                private UserData.ArmyData npcArmy;

                /// <summary>
                /// Places the monster 80 units below startPos in world space at scale 0.7 and hides
                /// the panel. It then tweens the monster's local position to zero and its scale to
                /// 1.2 while the panel fades back in.
                /// </summary>
                public static void Animate(AnimatedMonster monsterAnimation, Vector3 startPos, UIPanel thisPanel)
                {
                    monsterAnimation.transform.position = new Vector3(startPos.x, startPos.y - 53 - 27, monsterAnimation.transform.position.z);
                    monsterAnimation.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);

                    thisPanel.alpha = 0;

                    // Each position tween writes only its own axis and rereads the other
                    // components, so the X and Y tweens on the same transform, each with its own
                    // ease, do not overwrite one another.
                    DG.Tweening.DOTween.To(() => monsterAnimation.transform.localPosition, x => monsterAnimation.transform.localPosition = new Vector3(x.x, monsterAnimation.transform.localPosition.y, monsterAnimation.transform.localPosition.z), Vector3.up * endYPos, timeMon)
                        .SetEase(easePos);
                    DG.Tweening.DOTween.To(() => monsterAnimation.transform.localPosition, x => monsterAnimation.transform.localPosition = new Vector3(monsterAnimation.transform.localPosition.x, x.y, monsterAnimation.transform.localPosition.z), Vector3.up * endYPos, timeMon)
                        .SetEase(easePosY);
                    DG.Tweening.DOTween.To(() => monsterAnimation.transform.localScale, x => monsterAnimation.transform.localScale = x, new Vector3(1.2f, 1.2f, 1.0f), timeMon)
                        .SetEase(easeScale);

                    DG.Tweening.DOTween.To(() => thisPanel.alpha, x => thisPanel.alpha = x, 1.0f, timeButt)
                        .SetDelay(timeWait).Play();
                }

                public static void SetSliderText(LevelData data, UISlider masterProgress, UILabel masterTier, UILabel masterProgressLabel)
                {
                    var completedCount = UserData.DungeonModule.instance.GetCompletedCount(data.mapLevelData);
                    // reward is the number of completions per tier and must not be zero, because
                    // the integer remainders below would throw DivideByZeroException.
                    var reward = (int)Constants.DungLevelToMaster;

                    if (DungeonsWindow.isEvent)
                    {
                        var mon_reward = data.GetRewards().Find(x => x.type == LevelReward.RewardType.Monster);
                        if (mon_reward != null)
                        {
                            reward = Constants.EventMasteringPerBattle;
                            // During events, a level with a monster reward counts the league boost
                            // as extra completions: with a per-battle value of 5 and a boost level
                            // of 2, 10 are added.
                            completedCount += reward * NewAssets.Scripts.Data_Helpers.QuestEventMasteringDataHelper.GetBoostLevel(UserData.LeagueModule.instance.CurLeague, MonsterDataUtils.GetRarityByMonsterId(mon_reward.monsterId));
                        }
                    }

                    // incoming is the number of tiers earned, capped at the promotions still left.
                    // Example: with 5 promotions, promote_num 1, reward 3 and 7 completions,
                    // incoming = min(2, 4) = 2 and maxProgress = 3, so the tier reads 4, the label
                    // reads 1/3 and the slider is about 0.33. With promote_num 4 instead, incoming
                    // = 1 and maxProgress = 5, so the maximum-mastery branch is taken.
                    var incoming = Mathf.Min(Mathf.FloorToInt((float)completedCount / reward), data.enemyArmy.warlord.staticData.promoteDataDict.Count - data.enemyArmy.warlord.promote_num);
                    var maxProgress = Mathf.Min(data.enemyArmy.warlord.promote_num + incoming, data.enemyArmy.warlord.staticData.promoteDataDict.Count);
                    // This is true only when the cap on maxProgress lowered the sum, and the
                    // slider is then shown full.
                    var nextTierReached = maxProgress != data.enemyArmy.warlord.promote_num + incoming;

                    // The tier is one-based, and the boss refresh window parses this text for its
                    // price multiplier.
                    masterTier.text = (maxProgress + 1) + string.Empty;
                    masterProgressLabel.text = completedCount % reward + "/" + (reward);

                    if (nextTierReached)
                    {
                        masterProgress.sliderValue = 1;
                        masterProgressLabel.text = completedCount % reward + "/" + (reward);
                    }
                    else
                    {
                        if (maxProgress < data.enemyArmy.warlord.staticData.promoteDataDict.Count)
                        {
                            masterProgress.sliderValue = (float)(completedCount % reward) / reward;
                            masterProgressLabel.text = completedCount % reward + "/" + (reward);
                        }
                        else
                        {
                            // At the last tier the slider is given the reward count itself, and
                            // the label switches to the maximum-mastery text.
                            masterProgress.sliderValue = reward;
                            masterProgressLabel.text = Localization.Localize("#dungeon_start_max_mastering");
                        }
                    }
                }

                /// <summary>
                /// Joins the long descriptions of the warlord's level skills, each followed by a
                /// newline, and leaves out skills triggered as any of the five warlord skill slots.
                /// It returns an empty string when no skill qualifies. skills and skillValues are
                /// read at the same index, so skillValues needs an entry for each skill.
                /// </summary>
                public static string GetDescriptionString(LevelData data)
                {
                    string result = string.Empty;

                    for (int i = 0; i < data.enemyArmy.warlord.skills.Count; i++)
                    {
                        SkillStaticData cur_skill = data.enemyArmy.warlord.skills[i];
                        if (cur_skill.trigger != TriggerType.WarlordSkill1 &&
                            cur_skill.trigger != TriggerType.WarlordSkill2 &&
                            cur_skill.trigger != TriggerType.WarlordSkillSpecial &&
                            cur_skill.trigger != TriggerType.WarlordSkill3 &&
                            cur_skill.trigger != TriggerType.WarlordSkill4 &&
                            cur_skill.levelSkill)
                        {
                            result += data.enemyArmy.warlord.skills[i].GetLongSkillDescr(data.enemyArmy.warlord.skillValues[i]) + "\n";
                        }
                    }

                    return result;
                }

                public static void ShowLevelStart(LevelData data, Vector3 startPosition)
                {
                    instance.Init(data);
                    WindowManager.ShowWindow(NAME);
                    Animate(instance.monsterAnimation, startPosition, instance.thisPanel);
                }

                private void Init(LevelData data)
                {
                    npcArmy = UserData.UserArmyModule.BuildDungeonArmy(data);

                    RecommendedMight = npcArmy.GetArmyPower();

                    // This is the player's relative surplus: a power of 1200 against a recommended
                    // 1000 gives 0.2. A zero recommendation makes the float division infinite,
                    // which selects the very easy hint, or NaN when both powers are zero, which
                    // fails every test and keeps the normal hint.
                    var mightGap = UserData.UserArmyModule.instance.GetArmyData().GetArmyPower() / RecommendedMight - 1;

                    var hintText = "#dung_might_recomendation_normal";

                    // The tests run from hardest to easiest and the first match wins, so a gap
                    // below both hard thresholds gets the very hard text.
                    if (mightGap < Constants.DungeonMightVeryHardDist)
                        hintText = "#dung_might_recomendation_very_hard";
                    else if (mightGap < Constants.DungeonMightHardDist)
                        hintText = "#dung_might_recomendation_hard";
                    else if (mightGap > Constants.DungeonMightVeryEasyDist)
                        hintText = "#dung_might_recomendation_very_easy";
                    else if (mightGap > Constants.DungeonMightEasyDist)
                        hintText = "#dung_might_recomendation_easy";

                    // Rounds to the nearest 50: 1234 / 50 = 24.68 gives 1250. Mathf.RoundToInt
                    // sends an exact half to the even integer, so 1225 gives 1200.
                    var reccomendedMightRound = Mathf.RoundToInt(RecommendedMight / 50.0f) * 50;

                    bottomHint.text = Localization.Localize(hintText).Replace("%recommended%", reccomendedMightRound + string.Empty).Replace("%might%", UserData.UserArmyModule.instance.GetArmyData().GetArmyPower() + string.Empty);

                    bool showAutoFightButton;

                    // Auto-fight is offered only outside events, and only when the first
                    // uncompleted level compares greater than this level.
                    if (DungeonsWindow.isEvent == false)
                    {
                        showAutoFightButton = UserData.DungeonModule.instance.FirstUncompletedLevel() > data.mapLevelData;
                    }
                    else
                    {
                        showAutoFightButton = false;
                    }

                    autofightButton.SetActive(showAutoFightButton);

		    // When auto-fight is shown, the fight button takes the mirror of its X position;
		    // otherwise it is centred at X 0.
		    fightButton.transform.localPosition = new Vector3(showAutoFightButton ? -autofightButton.transform.localPosition.x : 0, fightButton.transform.localPosition.y, fightButton.transform.localPosition.z);

                    _data = data;

                    wlName.text = _data.enemyArmy.warlord.GetName();

                    SetSliderText(_data, masterProgress, masterTier, masterProgressLabel);

                    monsterAnimation.Init(_data.enemyArmy.warlord, null);

                    levelSkill.text = GetDescriptionString(_data);
                }

                private void Start()
                {
                    ButtonEventListener.AddFunctionToButton(closeButton, OnCloseButtonClicked);
                    ButtonEventListener.AddFunctionToButton(bgButton, OnCloseButtonClicked);

                    ButtonEventListener.AddFunctionToButton(fightButton, OnFightClicked);

                    ButtonEventListener.AddFunctionToButton(autofightButton, OnAutofightClicked);
                }

                private void OnCloseButtonClicked()
                {
                    WindowManager.HideWindow(NAME, true);
                }

                private void OnFightClicked()
                {
                    // Passes the army object built in Init, the same one whose power set the
                    // recommendation shown.
                    WindowSwitcher.GoToDungeonFight(_data, false, npcArmy);

                    SoundManager.Play("Int_fight_button");
                }

                private void OnAutofightClicked()
                {
                    // This differs from the fight handler only in passing true as the second
                    // argument.
                    WindowSwitcher.GoToDungeonFight(_data, true, npcArmy);

                    SoundManager.Play("Int_fight_button");
                }
            }
    }
}
