using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// One criterion of a collection filter. A field left at its first value (No, NO, NoClass) lets every monster pass.
    /// </summary>
    public class FilterData
    {
        public Race race;
        public Rarity rarity;
        public Class monsterClass;
    }
}
