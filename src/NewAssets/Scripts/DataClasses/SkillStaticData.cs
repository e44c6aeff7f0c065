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

        /// <summary>
        /// A skill that the level gives its army, not one of the monster's own.
        /// </summary>
        public bool levelSkill;

        /// <summary>
        /// The localization key of the long description; "%value%" in its text stands for the value.
        /// </summary>
        public string longDescr;

        public string GetLongSkillDescr(string value)
        {
            return Localization.Localize(longDescr).Replace("%value%", value);
        }
    }
}
