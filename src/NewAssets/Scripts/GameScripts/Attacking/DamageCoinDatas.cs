namespace NewAssets.Scripts.GameScripts.Attacking
{
    /// <summary>
    /// The damage coin data; the delayed skills import its members, of which they use none yet.
    /// </summary>
    public static class DamageCoinDatas
    {
    }
}
