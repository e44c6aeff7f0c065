namespace BattlefieldScripts
{
    /// <summary>
    /// The look of a unit: its attack and health labels and the status mark of the skills it was given.
    /// </summary>
    public class FieldMonsterVisual : FieldVisual
    {
        public UILabel attackLabel;
        public UILabel healthLabel;
        public UISprite statusIcon;

        public FieldMonster monster { get; internal set; }

        /// <summary>
        /// Shows the status mark while the unit holds a skill.
        /// </summary>
        public void SetFlyingStatus()
        {
            statusIcon.gameObject.SetActive(monster.skills.Count > 0);
        }

        public void SetParamsVisible(bool visible)
        {
            attackLabel.gameObject.SetActive(visible);
            healthLabel.gameObject.SetActive(visible);
        }
    }
}
