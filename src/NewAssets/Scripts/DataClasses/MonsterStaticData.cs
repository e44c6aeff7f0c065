using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// The design data of one kind of monster, shared by every monster of that kind.
    /// </summary>
    public class MonsterStaticData
    {
        public Race race;
        public Rarity rarity;
        public Class monsterClass;
    }
}
