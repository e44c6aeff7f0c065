namespace Assets.Scripts.DataClasses.RaidsData
{
    /// <summary>
    /// A raid force as the map shows it, with its owner's name.
    /// </summary>
    public class RaidForceDataVisual : RaidForceData
    {
        public string ProfileName { get; set; }
    }
}
