/*
 * Drives ResourceFlyController through its static ShowEffect and GetPartsCount calls, then
 * inspects the spawned "Resource fly effect" object under the GUI root, the sound sources it
 * starts and the callback string. The constructor runs one frame so the controller exists before
 * ShowEffect is called. _calls records callbacks in the order they fire, so assertions check both
 * which ran and their sequence.
 */
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UI_Scripts.EffectScripts;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using Xunit;

public class ResourceFlyControllerTests : SceneTest
{
    private string _calls = "";

    public ResourceFlyControllerTests()
    {
        EngineHost.Frame();
    }

    /// <summary>
    /// Returns null once the effect has finished and removed itself.
    /// </summary>
    private static Transform Effect()
    {
        return Initializer.GetUIRoot(LayerName.GUI).transform.Find("Resource fly effect");
    }

    [Fact]
    public void ShowEffectFliesThePartsToTheTargetAndCallsBackFirstAndLast()
    {
        // Three gem parts fly from z 5 to (100, 50), and the effect sits at z -20 whatever z is
        // passed in.
        ResourceFlyController.ShowEffect(ResourceType.Gems, 3, new Vector3(0, 0, 5), new Vector3(100, 50, 1), "Default", () => _calls += "done", () => _calls += "first,");
        ResourceFlyEffect effect = Effect().GetComponent<ResourceFlyEffect>();
        Assert.Equal(3, effect.parts.Count);
        Assert.Equal("Gems_small", effect.parts[0].spriteName);
        Assert.Equal(-20f, effect.transform.position.z);
        EngineHost.Frame();
        Assert.True(Source("int_buy_gems").isPlaying);

        // Default fly time is 0.6 s, so by then the first part has landed and only the
        // first-arrival callback has run; completion follows within another 0.1 s.
        EngineHost.Run(0.6f);
        Assert.Equal("first,", _calls);
        Assert.True(effect.parts[0].transform.position == new Vector3(100, 50, -20));
        EngineHost.Run(0.1f);
        Assert.Equal("first,done", _calls);
        Assert.Null(Effect());

        ResourceFlyController.ShowEffect(ResourceType.Gold, 1, Vector3.zero, Vector3.one);
        EngineHost.Frame();
        Assert.True(Source("int_buy_coins").isPlaying);
    }

    [Fact]
    public void APresetIsChosenByNameAndAnUnknownNameTakesTheDefault()
    {
        Assert.Equal(0.6f, ResourceFlyController.instance.Presets.Find(p => p.name == "Default").flyTime);
        ResourceFlyController.instance.Presets.Add(new ResourceFlyEffectPreset { name = "Slow", flyTime = 2f });

        // Slow takes 2 s, while Missing names no preset and falls back to Default's 0.6 s, so it
        // finishes first.
        ResourceFlyController.ShowEffect("star", 1, Vector3.zero, Vector3.one, "Slow", () => _calls += "slow,");
        ResourceFlyController.ShowEffect("star", 1, Vector3.zero, Vector3.one, "Missing", () => _calls += "missing,");
        EngineHost.Run(0.7f);
        Assert.Equal("missing,", _calls);
        EngineHost.Run(1.4f);
        Assert.Equal("missing,slow,", _calls);
    }

    [Theory]
    [InlineData(LevelReward.BoostType.No, 100, 5)]
    [InlineData(LevelReward.BoostType.No, 400, 8)]
    [InlineData(LevelReward.BoostType.ChestSpeed, 3600, 30)]
    [InlineData(LevelReward.BoostType.VipTime, 7200, 2)]
    [InlineData(LevelReward.BoostType.TemporaryBoost, 360000, 20)]
    public void PartsGrowSlowerAboveFiveOrFollowTheBoostsSeconds(LevelReward.BoostType type, int count, int parts)
    {
        // Per the data, plain counts grow slower past five (100 gives 5 parts, 400 only 8), boosts
        // base the count on seconds, and the one-argument overload matches BoostType.No.
        Assert.Equal(parts, ResourceFlyController.GetPartsCount(type, count));
        Assert.Equal(ResourceFlyController.GetPartsCount(LevelReward.BoostType.No, count), ResourceFlyController.GetPartsCount(count));
    }
}
