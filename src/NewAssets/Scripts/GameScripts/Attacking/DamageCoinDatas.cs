namespace NewAssets.Scripts.GameScripts.Attacking
{
    /// <summary>
    /// The damage coin data; the delayed skills import its members, of which they use none.
    /// </summary>
    public static class DamageCoinDatas
    {
    }
}
