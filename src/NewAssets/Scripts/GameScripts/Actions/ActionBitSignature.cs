namespace NewAssets.Scripts.GameScripts.Actions
{
    /// <summary>
    /// The serializable description of a skill or perk.
    /// </summary>
    public class ActionBitSignature
    {
    }
}
