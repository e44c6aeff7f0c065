using LogUtility;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    public static class EffectCreator
    {
        private const string EffectsPath = "Prefabs/Effects/";

        /// <summary>
        /// A new effect from its prefab under the parent at the local position, destroyed after the
        /// lifetime; null, with an error logged, when there is no such effect. The flag the callers
        /// pass changes nothing here.
        /// </summary>
        public static GameObject CreateEffect(string effectName, Transform parent, Vector3 localPosition, float lifetime, bool flag)
        {
            GameObject prefab = WindowLoader.GetPurePref(effectName, EffectsPath);
            if (prefab == null)
            {
                CustomLogger.LogError("No effect " + EffectsPath + effectName);
                return null;
            }
            GameObject effect = Object.Instantiate(prefab);
            effect.transform.parent = parent;
            effect.transform.localPosition = localPosition;
            effect.AddComponent<AutoDestroyObject>().LifeTime = lifetime;
            return effect;
        }
    }
}
