using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers
{
    /// <summary>
    /// A warlord skill card: the skill and the value text it shows.
    /// </summary>
    public class SkillHandData
    {
        public SkillStaticData data;
        public string value;
    }
}
