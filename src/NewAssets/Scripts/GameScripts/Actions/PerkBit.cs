namespace NewAssets.Scripts.GameScripts.Actions
{
    /// <summary>
    /// A perk as a monster's data carries it.
    /// </summary>
    public class PerkBit
    {
    }
}
