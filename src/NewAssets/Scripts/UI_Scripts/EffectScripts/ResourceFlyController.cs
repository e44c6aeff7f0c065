/*
 * Plays a "resource flying" UI effect: items leave a start position and fly to a target, with an
 * optional callback when the first item arrives and another when the flight completes. The static
 * ShowEffect overloads pick a preset by name, falling back to "Default". Resource-typed calls play
 * a purchase sound and resolve a sprite name. All of them end in one routine that spawns a
 * ResourceFlyEffect under the GUI root, prepares it and starts the flight. GetPartsCount turns an
 * amount into a number of flying pieces, growing sub-linearly so large amounts stay readable.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UserData;
using UtilScripts;
using UtilScripts.Common;
using Random = UnityEngine.Random;

namespace NewAssets.Scripts.UI_Scripts.EffectScripts
{
    public class ResourceFlyController : MonoBehaviourExt
    {
        /// <summary>
        /// Set in Start; every static ShowEffect overload reads instance.Presets, so a controller
        /// must have started before any effect is shown.
        /// </summary>
        public static ResourceFlyController instance;

        public List<ResourceFlyEffectPreset> Presets = new List<ResourceFlyEffectPreset>();
        // Use this for initialization
        void Start()
        {
            instance = this;
            LoadPresets();
        }

        public void LoadPresets()
        {
            // Clearing first lets LoadPresets be called again to reload without duplicating
            // entries.
            Presets.Clear();
            // Every ResourceFlyEffectPreset asset under the Resources folder
            // "ResourceFlyAnimationPresets/" is loaded, and later matched by its asset name.
            Presets.AddRange(Resources.LoadAll<ResourceFlyEffectPreset>("ResourceFlyAnimationPresets/"));
        }
        public static void ShowEffect(ResourceType resource, int count, Vector3 start, Vector3 target, string presetName = "Default", VoidDelegate onComplete = null, VoidDelegate startResourceCollect = null)
        {

            // If neither the requested name nor "Default" matches, preset is null and is still
            // passed on to the effect.
            ResourceFlyEffectPreset preset = instance.Presets.Find(a => a.name == presetName) ?? instance.Presets.Find(a => a.name == "Default");
            ShowEffect(resource, count, start, target, preset, onComplete, startResourceCollect);
        }

        public static void ShowEffect(string spriteName, int count, Vector3 start, Vector3 target, string presetName = "Default", VoidDelegate onComplete = null, VoidDelegate startResourceCollect = null)
        {
            var preset = instance.Presets.Find(a => a.name == presetName) ?? instance.Presets.Find(a => a.name == "Default");
            ShowEffect(spriteName, count, start, target, preset, onComplete, startResourceCollect);
        }

        public static void ShowEffect(ResourceType resource, int count, Vector3 start, Vector3 target, ResourceFlyEffectPreset preset, VoidDelegate onComplete = null, VoidDelegate startResourceCollect = null)
        {
            // Only Gems and Gold play a sound; every other resource type flies silently.
            switch (resource)
            {
                case ResourceType.Gems:
                    SoundManager.Play("int_buy_gems");
                    break;
                case ResourceType.Gold:
                    SoundManager.Play("int_buy_coins");
                    break;
            }
            var spriteName = UserResourcesUtil.GetSmallResourceSprite(resource);
            ShowEffect(spriteName, count, start, target, preset, onComplete, startResourceCollect);
        }

        public static void ShowEffect(string spriteName, int count, Vector3 start, Vector3 target, ResourceFlyEffectPreset preset, VoidDelegate onComplete = null, VoidDelegate startResourceCollect = null)
        {
            // Both points are forced to the same z of -20, so the effect's depth does not depend
            // on the z the caller passed in.
            target.z = -20;
            start.z = -20;
            var effect = InstantiateRewardEffect(start);
            // Both callbacks are assigned before Prepare and Fly, so they are in place when the
            // flight starts.
            effect.OnFlyComplete = onComplete;
            effect.FirstComplete = startResourceCollect;
            effect.Prepare(spriteName, count, preset);
            effect.Fly(target);
        }

        static ResourceFlyEffect InstantiateRewardEffect(Vector3 start)
        {
            var effect = PrefabCreator.CreateDefault<ResourceFlyEffect>(Initializer.GetUIRoot(LayerName.GUI).transform, "Resource fly effect", true);
            effect.transform.position = start;
            return effect;
        }

        public static int GetPartsCount(ResourceType resource, int count)
        {
            // Example: count 100 gives sqrt 10 / 2 = 5 parts; count 400 gives 10, which the branch
            // below reduces to 5 + ceil(sqrt 5) = 8.
            int parts = Mathf.CeilToInt(Mathf.Sqrt(count) / 2);
            if (parts > 5)
            {
                parts = 5 + Mathf.CeilToInt(Mathf.Sqrt(parts - 5));
            }
            return parts;
        }
        public static int GetPartsCount(int count)
        {
            return GetPartsCount(ResourceType.No, count);
        }

        public static int GetPartsCount(LevelReward.BoostType type, int count)
        {
            switch (type)
            {
                case LevelReward.BoostType.ChestSpeed:
                    // Integer division truncates at each step, e.g. 3600 gives 3600/60/2 = 30
                    // parts; anything under 120 gives 0.
                    return count/60/2;
                case LevelReward.BoostType.VipTime:
                    // Example: 7200 gives 2 parts; values under 3600 give 0.
                    return count/60/60;
                case LevelReward.BoostType.TemporaryBoost:
                    // Same as VipTime but never above 20, e.g. 90000 gives min(25, 20) = 20.
                    return Mathf.Min(count/ 60/60,20);
                default:
                    int parts = Mathf.CeilToInt(Mathf.Sqrt(count) / 2);
                    if (parts > 5)
                    {
                        parts = 5 + Mathf.CeilToInt(Mathf.Sqrt(parts - 5));
                    }
                    return parts;
            }
        }
    }
}
