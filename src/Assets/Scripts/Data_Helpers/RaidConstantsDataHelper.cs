using NewAssets.Scripts.DataClasses;

namespace Assets.Scripts.Data_Helpers
{
    /// <summary>
    /// The raid settings, with plain default values. A reveal or a hide costs its base value times the
    /// number of earlier reveals or hides plus one.
    /// </summary>
    public static class RaidConstantsDataHelper
    {
        public static ResourceType raid_scout_base_cost_type = ResourceType.Gems;

        public static int raid_scout_base_cost_value = 10;

        public static ResourceType raid_hide_base_cost_type = ResourceType.Gems;

        public static int raid_hide_base_cost_value = 10;

        public static ResourceType raid_speedup_cost_type = ResourceType.Gems;
    }
}
