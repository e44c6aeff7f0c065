/*
 * Builds RewardElement cards with a helper that creates one under a fresh Grid transform and calls
 * Init, then checks what each reward kind shows: resource counts and names, monster cards, chests
 * with the gem speed-up, and boosted counts that tick up. Player state lives in the singletons
 * SceneTest clears, so each case seeds the chests, monsters, gems or free slots it needs before
 * creating the card. The constructor runs one frame so the scene's windows exist.
 */
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.Data_Helpers;
using NewAssets.Scripts.UI_Scripts.EffectScripts;
using NewAssets.Scripts.UI_Scripts.UIElements;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class RewardElementTests : SceneTest
{
    public RewardElementTests()
    {
        EngineHost.Frame();
    }

    /// <summary>
    /// seasonEnd selects which prefab Create uses, and Init must run before any label is read.
    /// </summary>
    private static RewardElement Card(LevelReward reward, bool seasonEnd = false)
    {
        RewardElement card = RewardElement.Create(new GameObject("Grid").transform, seasonEnd);
        card.Init(reward);
        return card;
    }

    [Fact]
    public void AResourceShowsItsCountThroughTheMasksAndItsName()
    {
        // countMask formats the first display, turning 50 into +50, and ApplyCountMask switches to
        // countMaskApplied, giving x50.
        RewardElement card = Card(new LevelReward { resource = ResourceType.Gold, quantity = 50, countMask = "+%count%", countMaskApplied = "x%count%", forceShowResourceName = true });
        Assert.Equal("ShockReward", card.name);
        Assert.Equal("+50", card.count.text);
        Assert.Equal("Gold", card.Title_TF.text);
        Assert.Equal("Gold", card.sprite.spriteName);
        card.ApplyCountMask();
        Assert.Equal("x50", card.count.text);

        // With seasonEnd true the card comes from the season-end prefab.
        Assert.Equal("SeasonEndReward", Card(new LevelReward { title = "Fine" }, true).name);

        Transform grid = new GameObject("Grid").transform;
        grid.localPosition = new Vector3(100, 40, 0);
        grid.localScale = new Vector3(2, 2, 1);
        RewardElement placed = RewardElement.Create(grid);
        // The card sits at the parent's origin and inherits its scale, so its lossy scale is the
        // grid's (2, 2, 1).
        Assert.Equal((Vector3.zero, new Vector3(2, 2, 1)), (placed.transform.localPosition, placed.transform.lossyScale));
    }

    [Fact]
    public void AMonsterNotOwnedShowsACardWithTheRewardsSoulsAndAClickOpensTheMonsterWindow()
    {
        DungeonStartWindowTests.Level(0, 2);
        RewardElement element = Card(new LevelReward { type = LevelReward.RewardType.Monster, monsterId = 7, quantity = 3 });
        MetaCard card = element.transform.Find("monster").GetComponent<MetaCard>();
        // While the monster is not owned, the card shows the reward's 3 souls and no promote mark.
        Assert.Equal("3", card.soulsLabel.text);
        Assert.Equal("Boss", card.nameLabel.text);
        Assert.False(card.promoteMark.activeSelf);

        // Once monster 7 is owned with 40 souls, a click opens the monster window, which shows the
        // owned count and the promote mark.
        UserArmyModule.instance.monsters.Add(new MonsterData { monster_id = 7, staticData = MonsterDataUtils.Kinds[7], souls = 40 });
        element = Card(new LevelReward { type = LevelReward.RewardType.Monster, monsterId = 7, quantity = 3 });
        EngineHost.Click(element.gameObject);
        Assert.True(MonsterWindow.IsInstantiatedAndShown());
        Assert.True(MonsterWindow.instance.card.promoteMark.activeSelf);
        Assert.Equal("40", MonsterWindow.instance.card.soulsLabel.text);
    }

    [Fact]
    public void AChestWithNoFreeSlotOffersASpeedUpThatOpensItForGems()
    {
        ChestDataHelper.Chests.Add(new ChestData { name = "wood", descr = "Wooden", openTime = 3600, rewards = { new LevelReward { resource = ResourceType.Gold, quantity = 70 } } });
        var reward = new LevelReward { type = LevelReward.RewardType.Chest, chestName = "wood", quantity = 3 };
        // While a free slot remains, the speed-up button stays hidden.
        Assert.False(Card(reward).chestSpeedButton.activeSelf);
        // With no free slot the card greys the chest and shows the availability label.
        ChestModule.Instance.freeSlots = 0;
        UserResourceModule.instance.ChangeResource(ResourceType.Gems, 100);
        RewardElement card = Card(reward);
        Assert.Equal("x3", card.ChestCount.text);
        Assert.Equal(Color.gray, card.chestSprite.color);
        Assert.True(card.chestAvailabilityLabel.enabled);

        EngineHost.Click(card.chestSpeedButton);
        // An open time of 3600 s is priced at 60 gems, so confirming leaves 40 of the 100 and
        // grants the chest's 70 gold.
        Assert.Equal("60[gem]", ChestSpeedupWindow.instance.priceLabel.text);
        EngineHost.Frame();
        EngineHost.Click(ChestSpeedupWindow.instance.confirmButton);
        Assert.Equal(40, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.Equal(70, UserResourceModule.instance.GetResourceCount(ResourceType.Gold));
        Assert.True(ChestOpenWindow.IsInstantiatedAndShown());
        Assert.Equal("70", ChestOpenWindow.instance.cards[0].count.text);
        // After opening, the card returns to its available look.
        Assert.False(card.chestSpeedButton.activeSelf || card.chestAvailabilityLabel.enabled);
        Assert.Equal(Color.white, card.chestSprite.color);
    }

    [Fact]
    public void ABoostedResourceShowsTheRawCountAndCountsUpAfterTheWait()
    {
        // A boosted reward first shows rawQuantity and holds it for a wait before counting up:
        // still 10 at 0.5 s, 30 by 1.8 s.
        RewardElement card = Card(new LevelReward { resource = ResourceType.Gold, quantity = 30, rawQuantity = 10 });
        Assert.Equal("10", card.count.text);
        EngineHost.Run(0.5f);
        Assert.Equal("10", card.count.text);
        EngineHost.Run(1.3f);
        Assert.Equal("30", card.count.text);
    }
}
