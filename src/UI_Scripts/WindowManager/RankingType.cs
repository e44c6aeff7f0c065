/*
 * Seven ranking scopes declared on one line, with World at 0 as the default.
 */
using UnityEngine;

namespace UI_Scripts.WindowManager {
    public enum RankingType { World, Country, Friends, Clan, Tourney, QuestEvent, Platform }
}
