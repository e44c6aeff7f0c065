/*
 * Checks the dungeon start window filled from a level whose enemy warlord is a shared test boss.
 * Level writes kind 7 into MonsterDataUtils.Kinds and the completion count for level 0 into
 * DungeonModule, so each call overwrites that global state; the boss refresh tests reuse it as
 * well. The cases cover the texts, the mastery slider, the button layout, the might hint, the
 * event boost and the close button.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BattlefieldScripts.Actions;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.MapData;
using NewAssets.Scripts.DataClasses.MonsterParams;
using NewAssets.Scripts.Data_Helpers;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class DungeonStartWindowTests : SceneTest
{
    public DungeonStartWindowTests()
    {
        EngineHost.Frame();
    }

    // Level 0, completed that many times, held by a boss of might 1000 with 4 promote steps.
    public static LevelData Level(int completed, int promote)
    {
        // Kind 7 is both the boss's monster_id and the id that the event test's monster reward
        // points at.
        MonsterDataUtils.Kinds[7] = new MonsterStaticData { name = "Boss", rarity = Rarity.RARE, promoteDataDict = { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 } } };
        DungeonModule.instance.completedCounts[0] = completed;
        var boss = new MonsterData { monster_id = 7, staticData = MonsterDataUtils.Kinds[7], promote_num = promote, power = 1000 };
        return new LevelData { enemyArmy = new ArmyData { warlord = boss } };
    }

    private static DungeonStartWindow W
    {
        get { return DungeonStartWindow.instance; }
    }

    [Fact]
    public void ShowLevelStartFillsTheWindowAndBothFightsTakeOneArmy()
    {
        LevelData level = Level(12, 1);
        // Of the three skills, only the last one, a level skill with trigger 0, is expected in
        // levelSkill, with %value% replaced by its value 3.
        SkillStaticData Skill(TriggerType trigger, bool levelSkill) => new SkillStaticData { trigger = trigger, levelSkill = levelSkill, longDescr = "Burns %value%" };
        level.enemyArmy.warlord.skills.AddRange(new[] { Skill(TriggerType.WarlordSkill4, true), Skill(0, false), Skill(0, true) });
        level.enemyArmy.warlord.skillValues.AddRange(new[] { "1", "2", "3" });
        UserArmyModule.instance.army.monsters.Add(new MonsterData { power = 800 });
        // The fight button is expected at the mirror of the autofight button's x, so 90 becomes
        // -90.
        W.autofightButton.transform.localPosition = new Vector3(90, 0, 0);

        DungeonStartWindow.ShowLevelStart(level, new Vector3(10, 100, 0));
        Assert.Equal("Hard: 1000 might is advised, you have 800", W.bottomHint.text);
        Assert.Equal("Boss 4 2/5 Burns 3\n", string.Join(" ", W.wlName.text, W.masterTier.text, W.masterProgressLabel.text, W.levelSkill.text));
        Assert.Equal(0.4f, W.masterProgress.sliderValue, 3);
        Assert.True(W.autofightButton.activeSelf);
        Assert.Equal(-90f, W.fightButton.transform.localPosition.x);

        EngineHost.Frame();
        // Both buttons start a battle against the same enemy army, but only the plain fight button
        // is expected to allow a fake autofight.
        EngineHost.Click(W.autofightButton);
        var battle = WindowSwitcher.CurrentBattle;
        Assert.False(BattlefieldWindow.instance.CanStartFakeAutoFight());
        Assert.True(BattlefieldWindow.IsInstantiatedAndShown());
        Assert.False(DungeonStartWindow.IsInstantiatedAndShown());
        EngineHost.Frame();
        Assert.True(Source("Int_fight_button").isPlaying);

        // The window is shown again by name because the autofight click hid it.
        WindowManager.ShowWindow(DungeonStartWindow.NAME);
        EngineHost.Click(W.fightButton);
        Assert.True(BattlefieldWindow.instance.CanStartFakeAutoFight());
        Assert.Same(battle.enemyArmy, WindowSwitcher.CurrentBattle.enemyArmy);
    }

    [Theory]
    [InlineData(600, 0, "Very hard: 1000")]
    [InlineData(1000, 0, "Normal: 1000")]
    [InlineData(1200, 0, "Easy: 1000")]
    [InlineData(1500, 0, "Very easy: 1000")]
    [InlineData(1225, 225, "Normal: 1200")]
    public void TheHintComparesTheMightsAndRoundsTheArmysTo50(int might, int extra, string hint)
    {
        UserArmyModule.instance.army.warlord = new MonsterData { power = might };
        LevelData level = Level(0, 0);
        // The extra monster raises the enemy's might to 1225, which the hint shows as 1200, while
        // a player might of 1225 still reads Normal.
        level.enemyArmy.monsters.Add(new MonsterData { power = extra });
        DungeonStartWindow.ShowLevelStart(level, Vector3.zero);
        Assert.Equal(hint + " might is advised, you have " + might, W.bottomHint.text);
    }

    [Fact]
    public void InAnEventAMonsterRewardAddsTheBoostAndOnlyTheFightButtonIsShownCentred()
    {
        DungeonsWindow.isEvent = true;
        LeagueModule.instance.CurLeague = 3;
        // The boost is keyed by the current league 3 and the boss kind's RARE rarity; the monster
        // reward added below is what brings it into play in the event.
        QuestEventMasteringDataHelper.BoostLevels[new KeyValuePair<int, Rarity>(3, Rarity.RARE)] = 2;
        LevelData level = Level(3, 1);
        level.rewards.Add(new LevelReward { type = LevelReward.RewardType.Monster, monsterId = 7 });
        // In an event the autofight button is hidden, so a fight button starting at x -90 is
        // expected at x 0 with its y and z kept.
        W.fightButton.transform.localPosition = new Vector3(-90, 5, 0);

        DungeonStartWindow.ShowLevelStart(level, Vector3.zero);
        Assert.Equal("4 3/5", W.masterTier.text + " " + W.masterProgressLabel.text);
        Assert.False(W.autofightButton.activeSelf);
        Assert.Equal(new Vector3(0, 5, 0), W.fightButton.transform.localPosition);
    }

    [Fact]
    public void AtTheLastTierTheSliderIsFullAndSaysMaxAndCloseHides()
    {
        // Promote 3 is expected to reach tier 5, the last tier, so the label says Max mastery and
        // the slider is full.
        DungeonStartWindow.ShowLevelStart(Level(12, 3), Vector3.zero);
        Assert.Equal("5 Max mastery", W.masterTier.text + " " + W.masterProgressLabel.text);
        Assert.Equal(1f, W.masterProgress.sliderValue);

        EngineHost.Frame();
        EngineHost.Click(W.closeButton);
        Assert.False(DungeonStartWindow.IsInstantiatedAndShown());
    }
}
