/*
 * Promotion enums: nine columns, three ingredient kinds and six stat kinds, the last two sets
 * starting with No.
 */
namespace PromoteData
{
    /// <summary>
    /// Nine members, from PromoteType at 0 through PromoteExp at 8.
    /// </summary>
    public enum PromoteColumn
    {
        PromoteType,
        PromoteValue,
        PromoteIngredientType,
        PromoteIngredientId,
        PromoteIngredientValue,
        PromoteSoulsCount,
        PromoteUnlockType,
        PromoteUnlockVal,
        PromoteExp
    }

    public enum PromoteIngredientType
    {
        No,
        Monster,
        Resource
    }

    public enum PromoteStatType
    {
        No,
        Attack,
        HP,
        Skill,
        Evolve,
        Upgrade
    }
}
