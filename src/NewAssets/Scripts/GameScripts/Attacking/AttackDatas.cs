namespace NewAssets.Scripts.GameScripts.Attacking
{
    /// <summary>
    /// The attack data; the delayed skills and perks import its members, of which they use none.
    /// </summary>
    public static class AttackDatas
    {
    }
}
