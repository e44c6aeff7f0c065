/*
 * Declares a predicate delegate over MonsterData and two filter kinds, CUSTOM and NOT_WARLORD.
 */
using NewAssets.Scripts.DataClasses;

public delegate bool MonsterFilterDelegate(MonsterData monster);

public enum MonsterFilterType
{
	CUSTOM,
	NOT_WARLORD
}
