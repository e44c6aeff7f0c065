namespace NewAssets.Scripts.DataClasses.LevelReward
{
    /// <summary>
    /// A saved reward record, as a quest keeps it.
    /// </summary>
    public class SaveData
    {
    }
}
