/*
 * Monster attribute enums for blood colour, class, gender, race, rarity, relative promotion and
 * collection status.
 */
namespace NewAssets.Scripts.DataClasses.MonsterParams
{
    public enum BloodColor
    {
        no_blood,
        red,
        green,
        black
    }
    
    public enum Class
    {
        NoClass,
        Melee,
        Ranged,
        Building
    }
    
    public enum Gender
    {
        NoGender,
        Male,
        Female,
        Middle
    }
    
    public enum Race
    {
        No,
        Order,
        Nature,
        Chaos
    }
    
    /// <summary>
    /// Values run in declared order from NO at 0 to LEGENDARY at 4.
    /// </summary>
    public enum Rarity
    {
        NO,
        COMMON, 
        RARE, 
        EPIC, 
        LEGENDARY
    };
    
    /// <summary>
    /// Here Any comes last, at 3, unlike in Status, where Any is 0 and the default.
    /// </summary>
    public enum RelativePromote
    {
        Weak,

        Medium,

        Strong,

        Any
    }
    
    public enum Status
    {
        Any,
        
        InArmy,
        
        InCollection,
        
        NotInCollection
    }
}
