using NewAssets.Scripts.DataClasses;

/// <summary>
/// One reward of a level or a chest: an amount of a resource, a monster's souls or chests.
/// </summary>
public class LevelReward
{
    public enum RewardType
    {
        Resource,
        Monster,
        Chest
    }

    /// <summary>
    /// What a boost reward speeds up or lengthens; its amount is in seconds.
    /// </summary>
    public enum BoostType
    {
        No,
        ChestSpeed,
        VipTime,
        TemporaryBoost
    }

    private int? _rawQuantity;

    public RewardType type;
    public ResourceType resource;
    public int monsterId;
    public string chestName;

    /// <summary>
    /// The amount, with any boost.
    /// </summary>
    public int quantity;

    /// <summary>
    /// A chest that is only shown: no speed-up is offered for it.
    /// </summary>
    public bool decorative;

    public string title;
    public bool forceShowResourceName;

    /// <summary>
    /// Masks for the count text: "%count%" in them stands for the count.
    /// </summary>
    public string countMask;
    public string countMaskApplied;

    /// <summary>
    /// The amount before the boost; the whole amount when there is none.
    /// </summary>
    public int rawQuantity
    {
        get { return _rawQuantity ?? quantity; }
        set { _rawQuantity = value; }
    }

    public string GetName()
    {
        if (type == RewardType.Monster)
            return MonsterDataUtils.CreateMonster(monsterId, true, true).GetName();
        return Localization.Localize(type == RewardType.Chest ? "#chest_" + chestName : "#resource_" + resource);
    }

    /// <summary>
    /// The icon: a chest's sprite is named after the chest, a resource's after the resource.
    /// </summary>
    public string GetSprite()
    {
        return type == RewardType.Chest ? chestName : resource.ToString();
    }
}
