/*
 * Checks that a replay performer plays recorded steps one button press at a time for its own side,
 * and how the AI performer picks its move. Every test shares a hand holding monster 7 and one
 * WarlordSkill1 trigger. They also share a field whose right-side warlord sits at (3, 0) and has a
 * skill value of "2". Choose records a placement as "id cell" and a skill use as its name in
 * _played, so the tests compare plain strings.
 */
using System.Collections.Generic;
using BattlefieldScripts;
using BattlefieldScripts.Actions;
using BattlefieldScripts.Core;
using BattlefieldScripts.Replays;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;
using UI_Scripts.WindowManager;
using UnityEngine;
using Xunit;

public class ReplayArmyActionPerformerTests : SceneTest, System.IDisposable
{
    private readonly List<string> _played = new List<string>();
    private readonly List<MonsterData> _hand = new List<MonsterData> { new MonsterData { monster_id = 7 } };
    private readonly List<TriggerType> _skills = new List<TriggerType> { TriggerType.WarlordSkill1 };
    private readonly FieldParameters _field;

    public ReplayArmyActionPerformerTests()
    {
        FieldMonster warlord = BitActionTests.Unit(1, 9);
        warlord.data.skills.Add(new SkillStaticData { trigger = TriggerType.WarlordSkill1 });
        warlord.data.skillValues.Add("2");
        _field = new FieldParameters(warlord, warlord);
        _field.cells[(int)ArmySide.Right][new Vector2(3, 0)] = warlord;
        // A cell mapped to null counts as free for placement.
        _field.cells[(int)ArmySide.Right][new Vector2(4, 1)] = null;
    }

    public void Dispose()
    {
        // The flag is static, so it is reset to keep later tests from stepping with the AI.
        TestUtilFunctions.replayAiStep = false;
    }

    private ReplayArmyActionPerformer Performer(ArmySide side)
    {
        var performer = new ReplayArmyActionPerformer();
        performer.Init(() => _hand, () => _skills, new ArmyControllerCore(side), _field);
        return performer;
    }

    private void Choose(ArmyActionPerformer performer)
    {
        performer.PerformPlacingChoose(_hand, _skills, (card, cell) => _played.Add(card.monster_id + " " + cell), skill => _played.Add(skill.ToString()));
    }

    [Fact]
    public void EachPressPlaysOneRecordedStepOfItsSide()
    {
        var replay = Performer(ArmySide.Left);
        replay.AttachStepsInformation(new List<StepData>
        {
            new StepData { side = ArmySide.Left, type = StepData.ChooseType.Card, chosenMonster = 7, chosenPlace = new Vector2(1, 2) },
            new StepData { side = ArmySide.Right, type = StepData.ChooseType.SkillUsed, chosenSkill = TriggerType.WarlordSkill2 },
            new StepData { side = ArmySide.Left, type = StepData.ChooseType.SkillUsed, chosenSkill = TriggerType.WarlordSkill1 }
        });
        WindowManager.ShowWindow(BattlefieldWindow.NAME);
        BattlefieldWindow window = BattlefieldWindow.instance;
        replay.AttachBattlefieldWindow(window);

        replay.InformTurnStarted(_hand, _skills);
        Choose(replay);
        // The turn counter starts at "1", and the skill card shows the warlord's skill value.
        Assert.Equal(("1", "2"), (window.turnLabel.text, window.skillController.cards[0].value));
        EngineHost.Click(window.replayStepButton);
        // The second press in the same turn plays nothing. The right-side step is skipped, and the
        // left skill step waits for the next turn.
        EngineHost.Click(window.replayStepButton);
        Assert.Equal(new[] { "7 (1, 2)" }, _played);
        Assert.Empty(window.handController.cards);

        replay.InformTurnStarted(_hand, _skills);
        Choose(replay);
        EngineHost.Click(window.replayStepButton);
        Assert.Equal("2", window.turnLabel.text);
        Assert.Equal(new[] { "7 (1, 2)", "WarlordSkill1" }, _played);
        Assert.Empty(window.skillController.cards);

        Choose(replay);
        // Once the side's steps run out, a press only logs and plays nothing.
        Assert.Contains("Recording finished", CaptureLog(() => EngineHost.Click(window.replayStepButton)));
        Assert.Equal(2, _played.Count);
    }

    [Fact]
    public void TheAiPlaysTheRightSideWhenAskedAfterItsWait()
    {
        var replay = Performer(ArmySide.Right);
        TestUtilFunctions.replayAiStep = true;
        Choose(replay);
        // Just before Constants.AiPlacementDelay has passed nothing is played, and just after it
        // the AI places card 7 into the free cell (4, 1).
        EngineHost.Run(Constants.AiPlacementDelay - 0.1f);
        Assert.Empty(_played);
        EngineHost.Run(0.2f);
        Assert.Equal(new[] { "7 (4, 1)" }, _played);
    }

    [Fact]
    public void TheAiUsesASkillOutsideTrainingOrWithoutAFreeCell()
    {
        var ai = new AIArmyActionPerformer();
        ai.Init(null, null, new ArmyControllerCore(ArmySide.Right), _field);
        ai.SetAiDecicionMaker(FieldScriptWrapper.StartBattleArmyParams.BattleType.Dungeon);
        // In a Dungeon battle the AI uses the skill even though (4, 1) is free.
        Choose(ai);
        ai.SetAiDecicionMaker(FieldScriptWrapper.StartBattleArmyParams.BattleType.Training);
        // In Training, removing the only free cell also leads it to use the skill.
        _field.cells[(int)ArmySide.Right].Remove(new Vector2(4, 1));
        Choose(ai);
        Assert.Equal(new[] { "WarlordSkill1", "WarlordSkill1" }, _played);
    }
}
