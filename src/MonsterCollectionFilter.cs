/*
 * Filters monster lists in two ways: static helpers test monsters against FilterData lists through
 * MonsterDataUtils.MonsterFits, and filter objects wrap a delegate. Several filter objects combine
 * into one custom filter that a monster passes only if it passes all of them.
 */
using System.Collections.Generic;

using NewAssets.Scripts.DataClasses;

using Random = UnityEngine.Random;


public class MonsterCollectionFilter
{
    public MonsterCollectionFilter() { }

    public MonsterFilterType filterType { get; private set; }

    public MonsterFilterDelegate FilterDelegate { get; private set; }

    public static bool FittingMonsterExists(List<FilterData> fData, List<MonsterData> monsterCollection)
    {
        // Returns false for an empty collection.
        return monsterCollection.Exists(monData => MonsterDataUtils.MonsterFits(fData, monData));
    }
    public static bool ContainsMonsterType(MonsterStaticData staticData, List<MonsterData> collection)
    {
        // Matches on staticData, so a different MonsterData instance of the same type still
        // counts.
        return collection.Exists(monData => monData.staticData == staticData);
    }
    public static List<MonsterData> GetFilteredList(List<MonsterData> monsterCollection, List<FilterData> fData, List<MonsterData> toExclude = null)
    {
        // When toExclude is null, nothing is excluded. Otherwise a monster is dropped if any
        // excluded entry shares its staticData.
        return monsterCollection.FindAll(monster => MonsterDataUtils.MonsterFits(fData, monster) && (toExclude == null || !ContainsMonsterType(monster.staticData, toExclude)));
    }
    public List<MonsterData> ApplyFilters(List<MonsterData> monsters)
    {
        // FilterDelegate is assigned only in CreateCustomFilter, so the filter should come from
        // there.
        return monsters.FindAll(monster => FilterDelegate(monster));
    }
    public static MonsterCollectionFilter CreateCustomFilter(MonsterFilterDelegate filterDelegate)
    {
        return new MonsterCollectionFilter { filterType = MonsterFilterType.CUSTOM, FilterDelegate = filterDelegate };
    }
    public static List<MonsterData> ApplyFilters(List<MonsterData> monsters, List<MonsterCollectionFilter> filters)
    {
        var intersection = GetFiltersIntersection(filters);
        return intersection.ApplyFilters(monsters);
    }
    static MonsterCollectionFilter GetFiltersIntersection(List<MonsterCollectionFilter> filters)
    {
        // The lambda captures the list itself, so later edits to it change the result. An empty
        // list passes every monster. Once one filter rejects, && skips calling the remaining
        // delegates.
        MonsterFilterDelegate intersectionDelegate =
            monster =>
            {
                var result = true;
                foreach (var f in filters)
                {
                    result = result && f.FilterDelegate(monster);
                }
                return result;
            };
        return CreateCustomFilter(intersectionDelegate);
    }
}
