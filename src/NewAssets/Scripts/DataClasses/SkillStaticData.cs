using BattlefieldScripts.Actions;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// The design data of a skill: what it does and when it fires. Its number is kept beside it (the skill value).
    /// </summary>
    public class SkillStaticData
    {
        public SkillType type;
        public TriggerType trigger;
    }
}
