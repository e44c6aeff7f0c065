/*
 * Checks that OtherSide swaps the two sides and that ParseBattleType maps the lowercase names in
 * the enum's declared order but throws on other casing. GetHealth of null gives 0.
 */
using System;
using BattlefieldScripts.Core;
using Xunit;
using BattleType = BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType;

public class FieldUtilsTests
{
    [Fact]
    public void SidesBattleTypesAndHealthOfNoUnit()
    {
        Assert.Equal((ArmySide.Right, ArmySide.Left), (ArmySide.Left.OtherSide(), ArmySide.Right.OtherSide()));
        string[] names = { "pvp", "tournament", "survival", "training", "dungeon", "tavern_brawl", "replay", "test_ai" };
        Assert.Equal((BattleType[])Enum.GetValues(typeof(BattleType)), Array.ConvertAll(names, FieldUtils.ParseBattleType));
        Assert.Throws<Exception>(() => FieldUtils.ParseBattleType("PvP"));
        Assert.Equal(0, (int)FieldUtils.GetHealth(null));
    }
}
