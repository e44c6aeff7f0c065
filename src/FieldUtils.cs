/*
 * Static helpers for battle code: flipping an ArmySide, mapping a battle-type string to its
 * BattleType enum value, and reading a monster's health with null counting as zero. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using BattlefieldScripts.Core;

public static class FieldUtils
{
    public const bool SHOW_PVP_SUBLABELS = false;

    static Dictionary<string, int> fol;

    /// <summary>
    /// Only Right maps to Left; every other ArmySide value maps to Right.
    /// </summary>
    public static ArmySide OtherSide(this ArmySide side)
    {
        return side == ArmySide.Right ? ArmySide.Left : ArmySide.Right;
    }
    
    public static BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType ParseBattleType(string bTypeStr)
    {
        // Matching is exact and case-sensitive, so "PvP" or " pvp" falls through to the exception,
        // and a null string also reaches default.
        switch (bTypeStr)
        {
            case "pvp":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.PvP;
            case "tournament":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.Tournament;
            case "survival":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.Survival;
            case "training":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.Training;
            case "dungeon":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.Dungeon;
            case "tavern_brawl":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.TavernBrawl;
            case "replay":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.Replay;
            case "test_ai":
                return BattlefieldScripts.FieldScriptWrapper.StartBattleArmyParams.BattleType.TestAI;
            default:
                throw new Exception("ParseBattleType. cant parse " + bTypeStr);
        }//switch
    }
    
    public static ObscuredInt GetHealth(this BattlefieldScripts.FieldMonster monster)
    {
        // A null monster yields 0 instead of throwing, so callers need no null check of their own.
        return monster != null ? monster.Health : (ObscuredInt)0;
    }

}
