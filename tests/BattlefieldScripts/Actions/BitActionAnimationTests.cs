/*
 * Tests the bit action animations. Each one takes a map from action delegates to the field visuals
 * they act on, runs the actions at its own pace, then calls an end callback. Actions builds that
 * map from delegates that record and return their text. _ends counts the end calls, and Ran prints
 * both as "texts / ends". Unit and Label come from BitActionTests.
 */
using System.Collections.Generic;
using BattlefieldScripts;
using BattlefieldScripts.Actions;
using UnityEngine;
using UtilScripts.Common;
using Xunit;
using static BitActionTests;

public class BitActionAnimationTests : SceneTest
{
    private readonly List<string> _ran = new List<string>();
    private int _ends;

    private string Ran
    {
        get { return string.Join(" ", _ran) + " / " + _ends; }
    }

    private Dictionary<StringDelegate, FieldVisual> Actions(params (string text, FieldVisual visual)[] entries)
    {
        var actions = new Dictionary<StringDelegate, FieldVisual>();
        foreach (var entry in entries)
            actions.Add(() => { _ran.Add(entry.text); return entry.text; }, entry.visual);
        return actions;
    }

    private static FieldMonsterVisual Visual(float x)
    {
        var visual = (FieldMonsterVisual)Unit(1, 5).visualElement;
        visual.transform.localPosition = new Vector3(x, 1, 0);
        return visual;
    }

    private static ChainAttackAnimation Chain(string effect)
    {
        var chain = new ChainAttackAnimation(effect);
        chain.Init(Visual(0));
        return chain;
    }

    [Fact]
    public void PlainRunsAtOnceAndTheTimedOnesEndAfterTheirTime()
    {
        new BitActionAnimation().Animate(Actions(("a", null)), () => _ends++);
        new DelayAnimation(0.5f).Animate(Actions(("b", null)), () => _ends++);
        Assert.Contains("AlphaAppearAnimation isn't supported", CaptureLog(() => new AlphaAppearAnimation().Animate(Actions(("c", null)), () => _ends++)));
        FieldMonsterVisual visual = Visual(0);
        new TopAppearAnimation().Animate(Actions(("d", visual)), () => _ends++);
        // The plain, alpha and top animations all run their actions at once, but only the plain
        // one also ends at once. The alpha one logs that it is unsupported, the top one hides the
        // unit's labels, and the delay holds b back.
        Assert.Equal("a c d / 1", Ran);
        Assert.False(visual.attackLabel.gameObject.activeSelf || visual.healthLabel.gameObject.activeSelf);

        // A second end comes between 0.38 and 0.42 s. b runs and a third end comes by 0.52 s, and
        // the last end comes by 0.62 s, when the labels are shown again.
        EngineHost.Run(0.38f);
        Assert.Equal("a c d / 1", Ran);
        EngineHost.Run(0.04f);
        Assert.Equal("a c d / 2", Ran);
        EngineHost.Run(0.1f);
        Assert.Equal("a c d b / 3", Ran);
        EngineHost.Run(0.1f);
        Assert.Equal("a c d b / 4", Ran);
        Assert.True(visual.attackLabel.gameObject.activeSelf && visual.healthLabel.gameObject.activeSelf);
    }

    [Fact]
    public void EffectIsPlacedUnderEachUnitsParentTwoLowerInZ()
    {
        FieldMonsterVisual a = Visual(2), b = Visual(4);
        a.transform.parent = new GameObject("RowA").transform;
        b.transform.parent = new GameObject("RowB").transform;

        new EffectAnimation("Hit").Animate(Actions(("a", a), ("b", b)), () => _ends++);

        // Each effect goes under its unit's parent, at the unit's local position with z 2 lower.
        // Both actions run at once and the animation ends once.
        Assert.Equal(new Vector3(2, 1, -2), a.transform.parent.Find("Hit").localPosition);
        Assert.Equal(new Vector3(4, 1, -2), b.transform.parent.Find("Hit").localPosition);
        Assert.Equal("a b / 1", Ran);
    }

    [Fact]
    public void ChainHitsTheFirstAtOnceAndTheOthersInTurnWithOrWithoutItsEffect()
    {
        FieldMonsterVisual a = Visual(2), b = Visual(4), c = Visual(6);
        Chain("Hit").Animate(Actions(("1", a), ("wall", new GameObject("Wall").AddComponent<FieldVisual>()), ("2", b), ("3", c)), () => _ends++);
        // The first action runs at once and its result shows on its unit's label, while the entry
        // with a plain FieldVisual never runs. "2" runs by 0.52 s with the effect at its unit, and
        // "3" runs by about one second, when the chain ends.
        Assert.Equal(("1", "1"), (_ran[0], Label(a)));
        EngineHost.Run(0.52f);
        Assert.Equal("1 2 / 0", Ran);
        Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("Hit").transform.localPosition);
        EngineHost.Run(0.5f);
        Assert.Equal("1 2 3 / 1", Ran);

        // An effect name that loads nothing does not stop the chain: both actions run and it ends
        // within 0.6 s.
        Chain("NoSuchEffect").Animate(Actions(("4", a), ("5", b)), () => _ends++);
        EngineHost.Run(0.6f);
        Assert.Equal("1 2 3 4 5 / 2", Ran);
    }

    [Fact]
    public void ValueCheckRunsEachOnceAndHandsOnOnlyNonZeroResults()
    {
        FieldMonsterVisual zero = Visual(0), three = Visual(2), miss = Visual(4);

        new ValueCheckAnimation(Chain("Hit")).Animate(Actions(("0", zero), ("3", three), ("Miss", miss)), () => _ends++);
        EngineHost.Run(0.6f);

        // Each action runs exactly once. The 0 result reaches no label, while 3 and Miss are
        // handed on and shown.
        Assert.Equal("0 3 Miss / 1", Ran);
        Assert.Equal(new[] { null, "3", "Miss" }, new[] { Label(zero), Label(three), Label(miss) });
    }

    [Fact]
    public void ImmuneLeavesItsUnitOnlyOnClearParams()
    {
        FieldMonster unit = Unit(1, 5);
        var immune = new GameObject("Immune").AddComponent<ImmuneStaticAnimation>();
        // The immune animation stays through a new turn. On ClearParams it leaves the unit's
        // static animations and is destroyed by the next frame.
        immune.AttachTo(unit);

        unit.InformTrigger(TriggerType.NewTurn);
        Assert.Contains(immune, unit.staticAnimations);
        unit.InformTrigger(TriggerType.ClearParams);
        EngineHost.Frame();
        Assert.Empty(unit.staticAnimations);
        Assert.True(immune == null);
    }
}
