/*
 * Holds three small enums for raid data: a cell's owner kind, a monster's lock state and a raid
 * unit's state.
 */
namespace Assets.Scripts.DataClasses.RaidsData
{
    public enum CellStateType
    {
        Player,
        Neutral
    }

    public enum MonsterLockedState
    {
        NotLocked,
        Killed,
        Defence,
        Attack
    }

    public enum RaidUnitState
    {
        GoToFight,
        WaitClash,
        Comeback
    }
}
