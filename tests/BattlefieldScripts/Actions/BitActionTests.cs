/*
 * Runs battlefield actions built on BitAction against real monster units made from a prefab, with
 * the targets laid along one row, then checks health, skills, floating labels and the completion
 * callback. Perform and PerformAs store the callback's (done, unit) pair in _result. A non-null
 * return means the action reported at once, while null means it reports only after EngineHost.Run
 * advances time. Unit and Label are internal static so other test classes reuse them.
 */
using System.Collections.Generic;
using System.Linq;
using BattlefieldScripts;
using BattlefieldScripts.Actions;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UnityEngine;
using Xunit;

public class BitActionTests : SceneTest
{
    /// <summary>
    /// Last pair given to the completion callback; null means the callback has not fired yet.
    /// </summary>
    private (bool, FieldElement)? _result;

    /// <summary>
    /// Adds at most one skill and pushes its value alongside, so skills and skillValues stay
    /// index-aligned. The fixed FieldRandom seed of 1 keeps rolls repeatable.
    /// </summary>
    internal static FieldMonster Unit(int attack, int health, SkillType skill = SkillType.NoSkill, string value = "")
    {
        var data = new MonsterData();
        if (skill != SkillType.NoSkill)
        {
            data.skills.Add(new SkillStaticData { type = skill });
            data.skillValues.Add(value);
        }
        var visual = Object.Instantiate(Resources.Load<GameObject>("Prefabs/BattlePrefabs/FieldMonsterVisual"));
        return new FieldMonster(data, attack, health, visual.GetComponent<FieldMonsterVisual>(), new FieldRandom(1));
    }

    /// <summary>
    /// Gives null when no label child has been spawned on the visual.
    /// </summary>
    internal static string Label(FieldVisual visual)
    {
        Transform label = visual.transform.Find("LabelElement");
        return label == null ? null : label.GetComponent<UILabel>().text;
    }

    private (bool, FieldElement)? Perform(BitAction action, params FieldMonster[] targets)
    {
        // The default owner has attack 1, so an attack is never skipped for lack of attack.
        return PerformAs(action, Unit(1, 5), targets);
    }

    private (bool, FieldElement)? PerformAs(BitAction action, FieldElement owner, params FieldMonster[] targets)
    {
        // Cleared first so a result left over from an earlier call can't pass for this one.
        _result = null;
        action.Init(owner, null, null, null, null);
        // Each target is keyed (index, 0) by its position in the array; passing the same unit
        // twice gives two equal keys and ToDictionary throws.
        action.PerformAction(targets.ToDictionary(t => new Vector2(targets.ToList().IndexOf(t), 0)), (done, unit) => _result = (done, unit));
        return _result;
    }

    [Fact]
    public void AttackRollsEvadeThenShieldThenBlockAndLabelsEachTarget()
    {
        FieldMonster evader = Unit(1, 5, SkillType.EvadeMelee, "100"), shielded = Unit(1, 5, SkillType.DivineShield), blocker = Unit(1, 5, SkillType.Block, "1");
        var attack = new AttackAction(new ChainAttackAnimation("Hit"), new BitActionAnimation(), new ParamIntValueClass(() => -3), () => false);

        Perform(attack, evader, shielded, blocker);
        // The evade label shows before any time passes, while the result waits for the chain
        // animation.
        Assert.Equal("Miss", Label(evader.visualElement));
        EngineHost.Run(1.1f);

        Assert.Equal((true, evader), _result);
        // Blocker: a hit of 3 less block 1 is 2, so 5 - 2 = 3. The shield soaks the whole hit and
        // is used up, leaving no skills.
        Assert.Equal(("0", "2", 5, 5, 3, 0), (Label(shielded.visualElement), Label(blocker.visualElement), (int)evader.Health, (int)shielded.Health, (int)blocker.Health, shielded.skills.Count));
        Assert.True(evader.CanCounter);
    }

    [Fact]
    public void AttackWithoutAttackDoesNothingAnOwnerNotAUnitAttacksAndARangedOnePlaysTheRangedAnimation()
    {
        FieldMonster target = Unit(1, 5, SkillType.EvadeRanged, "100");
        bool ranged = false;
        var attack = new AttackAction(new BitActionAnimation(), new DelayAnimation(1f), new ParamIntValueClass(() => -3), () => ranged);

        // An owner with attack 0 reports (false, null) at once and leaves the target unable to
        // counter.
        Assert.Equal((false, null), PerformAs(attack, Unit(0, 5), target));
        Assert.False(target.CanCounter);
        Assert.Equal((true, target), Perform(attack, target));
        Assert.Equal(2, (int)target.Health);
        FieldMonster other = Unit(1, 5);
        Assert.Equal((true, other), PerformAs(attack, new FieldElement(), other));
        Assert.Equal(2, (int)other.Health);

        ranged = true;
        // A ranged attack returns null until the one-second DelayAnimation ends, and the target,
        // which has a 100 ranged evade, keeps its 2 health.
        Assert.Null(Perform(attack, target));
        EngineHost.Run(1.1f);
        Assert.Equal((true, target), _result);
        Assert.Equal(2, (int)target.Health);
    }

    [Fact]
    public void ChangeParamReadsOneValueShieldsOnlyHealthAndSkipsZero()
    {
        int reads = 0, value = -3;
        var formula = new ParamIntValueClass(() => { reads++; return value; });
        FieldMonster a = Unit(3, 5, SkillType.DivineShield), b = Unit(3, 5);

        Assert.Equal((true, a), Perform(new ChangeParamAction(new BitActionAnimation(), ParamType.Attack, formula), a));
        Assert.Equal((false, 1), (a.canAttack, a.skills.Count));
        Perform(new ChangeParamAction(new BitActionAnimation(), ParamType.Health, formula), a, b);
        // The formula is read once per action, not per target, so two actions give reads = 2 even
        // though the second hits two units. The shield guarded only the health change and is gone
        // afterwards.
        Assert.Equal((5, 2, 2, 0), ((int)a.Health, (int)b.Health, reads, a.skills.Count));

        value = -9;
        Assert.Equal((true, b), Perform(new BleedingAction(new BitActionAnimation(), formula), b));
        // 2 - 9 ends at 0, not below.
        Assert.Equal(0, (int)b.Health);
        value = 0;
        // A zero value makes both action kinds report (false, null).
        Assert.Equal((false, null), Perform(new ChangeParamAction(new BitActionAnimation(), ParamType.Health, formula), a));
        Assert.Equal((false, null), Perform(new BleedingAction(new BitActionAnimation(), formula), a));
    }

    [Fact]
    public void ABleedingChainHitsEveryTargetHalfASecondApartAndReportsOnce()
    {
        FieldMonster a = Unit(1, 5), b = Unit(1, 5), c = Unit(1, 5);
        int reports = 0;
        var bleeding = new BleedingAction(new ChainAttackAnimation("Hit"), new ParamIntValueClass(() => -2));
        bleeding.Init(Unit(1, 5), null, null, null, null);
        var targets = new Dictionary<Vector2, FieldMonster> { { new Vector2(0, 0), a }, { new Vector2(1, 0), b }, { new Vector2(2, 0), c } };
        bleeding.PerformAction(targets, (done, unit) => reports++);

        // The first hit lands at once and each later target follows 0.5 s after the one before, so
        // after 0.4 s only a has dropped to 3.
        EngineHost.Run(0.4f);
        Assert.Equal((3, 5, 5), ((int)a.Health, (int)b.Health, (int)c.Health));
        EngineHost.Run(0.2f);
        Assert.Equal((3, 5), ((int)b.Health, (int)c.Health));
        EngineHost.Run(0.5f);
        // The callback fires once, after the last target.
        Assert.Equal((3, 1), ((int)c.Health, reports));
    }

    [Fact]
    public void TempBuffAndTempSkillLastTheirTriggersAndAlwaysSucceed()
    {
        FieldMonster unit = Unit(1, 5);
        var buff = new ChangeParamTempAction(new BitActionAnimation(), ParamType.Health, new ParamIntValueClass(() => 2), TriggerType.NewTurn, 2);

        // With no targets the temporary buff still reports success, with a null unit.
        Assert.Equal((true, null), Perform(buff));
        Assert.Equal((true, unit), Perform(buff, unit));
        Perform(new AddSkillTempAction(new ChainAttackAnimation("Hit"), new SkillStaticData(), "1", TriggerType.NewTurn, 2), unit);
        Assert.Equal("2", Label(unit.visualElement));
        unit.InformTrigger(TriggerType.NewTurn);
        unit.InformTrigger(TriggerType.Attack);
        // After one NewTurn the +2 buff and the temporary skill remain, and the Attack trigger
        // does not count toward their two turns.
        Assert.Equal((7, 1), ((int)unit.Health, unit.skills.Count));
        unit.InformTrigger(TriggerType.NewTurn);
        Assert.Equal((5, 0), ((int)unit.Health, unit.skills.Count));
    }

    [Fact]
    public void AddedSkillValuesAreScaledAndWarlordSkillsGoOnlyToWarlords()
    {
        var skill = new SkillStaticData();
        int factor = 3;
        var scale = new ParamIntValueClass(() => factor, ValueFilterMode.Multiplier);
        FieldMonster unit = Unit(1, 5), warlord = Unit(1, 5);
        warlord.data.is_warlord = true;

        Perform(new AddSkillAction(new BitActionAnimation(), skill, "2", scale), unit);
        Perform(new AddSkillAction(new BitActionAnimation(), skill, "x", scale), unit);
        // The Multiplier filter scales a numeric value, 2 × 3 = 6, and leaves a non-numeric "x"
        // unchanged.
        Assert.Equal(new[] { "6", "x" }, unit.skills.Select(s => s.Value));
        Assert.Equal((true, warlord), Perform(new AddWarlordSkillAction(new BitActionAnimation(), skill, "2", scale), unit, warlord));
        Assert.Equal(new[] { "6" }, warlord.data.skillValues);
        // The warlord skill skips the plain unit and is written into the warlord's data.
        Assert.Empty(unit.data.skills);

        factor = 0;
        // With a factor of 0 nothing is added and the result carries no unit.
        Assert.Equal((true, null), Perform(new AddSkillAction(new BitActionAnimation(), skill, "2", scale), unit));
        Assert.Equal(2, unit.skills.Count);
    }
}
