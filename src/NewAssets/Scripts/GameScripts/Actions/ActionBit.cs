namespace NewAssets.Scripts.GameScripts.Actions
{
    /// <summary>
    /// A skill action as a monster's data carries it.
    /// </summary>
    public class ActionBit
    {
    }
}
