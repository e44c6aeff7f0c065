/*
 * Checks MonsterCollectionFilter's matching by FilterData, exclusion lists, and intersection of
 * custom filters, using two Order rares, one of them a warlord, and a raceless rare.
 */
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.MonsterParams;
using Xunit;

public class MonsterCollectionFilterTests
{
    [Fact]
    public void FiltersByDataExcludeByKindAndIntersect()
    {
        var orderRare = new MonsterStaticData { race = Race.Order, rarity = Rarity.RARE };
        MonsterData a = new MonsterData { staticData = orderRare }, b = new MonsterData { staticData = new MonsterStaticData { rarity = Rarity.RARE } }, c = new MonsterData { staticData = orderRare, is_warlord = true };
        var all = new List<MonsterData> { a, b, c };
        var rare = new List<FilterData> { new FilterData { rarity = Rarity.RARE } };

        Assert.True(MonsterCollectionFilter.FittingMonsterExists(rare, all) && !MonsterCollectionFilter.FittingMonsterExists(new List<FilterData> { new FilterData { rarity = Rarity.EPIC } }, all));
        // An empty filter next to a race filter yields only the Order monsters a and c, in input
        // order.
        Assert.Equal(new[] { a, c }, MonsterCollectionFilter.GetFilteredList(all, new List<FilterData> { new FilterData(), new FilterData { race = Race.Order } }));
        // The excluded entry is a new MonsterData sharing a's static data, yet it removes both a
        // and c, so exclusion goes by static data rather than instance.
        Assert.Equal(new[] { b }, MonsterCollectionFilter.GetFilteredList(all, rare, new List<MonsterData> { new MonsterData { staticData = orderRare } }));

        var filters = new List<MonsterCollectionFilter> { MonsterCollectionFilter.CreateCustomFilter(m => m.staticData == orderRare), MonsterCollectionFilter.CreateCustomFilter(m => !m.is_warlord) };
        // Only a passes both custom filters.
        Assert.Equal(new[] { a }, MonsterCollectionFilter.ApplyFilters(all, filters));
        // With no filters the input comes back unchanged.
        Assert.Equal(all, MonsterCollectionFilter.ApplyFilters(all, new List<MonsterCollectionFilter>()));
    }
}
