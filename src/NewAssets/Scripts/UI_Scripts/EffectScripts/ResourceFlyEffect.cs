using System.Collections.Generic;
using DG.Tweening;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;

namespace NewAssets.Scripts.UI_Scripts.EffectScripts
{
    /// <summary>
    /// Icons that fly from where the effect stands to a target, one after another. The first to arrive
    /// calls FirstComplete, the last OnFlyComplete; then the effect goes away.
    /// </summary>
    [DefaultPrefab("Prefabs/UIElements/ResourceFlyEffect")]
    public class ResourceFlyEffect : MonoBehaviourExt
    {
        public VoidDelegate OnFlyComplete;
        public VoidDelegate FirstComplete;

        public readonly List<UISprite> parts = new List<UISprite>();

        private ResourceFlyEffectPreset _preset;
        private int _arrived;

        /// <summary>
        /// Makes count icons of the sprite, scattered around the start; without a preset, a preset's
        /// defaults are used.
        /// </summary>
        public void Prepare(string spriteName, int count, ResourceFlyEffectPreset preset)
        {
            _preset = preset ?? new ResourceFlyEffectPreset();
            for (int i = 0; i < count; i++)
            {
                UISprite part = new GameObject("part").AddComponent<UISprite>();
                part.spriteName = spriteName;
                part.transform.parent = transform;
                part.transform.localPosition = new Vector3(Random.Range(-_preset.spread, _preset.spread), Random.Range(-_preset.spread, _preset.spread), 0f);
                parts.Add(part);
            }
        }

        /// <summary>
        /// Sends the icons to the target, each the preset's delay after the one before; with no icons
        /// both callbacks run at once.
        /// </summary>
        public void Fly(Vector3 target)
        {
            if (parts.Count == 0)
            {
                FirstComplete.SafeInvoke();
                Finish();
                return;
            }
            for (int i = 0; i < parts.Count; i++)
            {
                Transform part = parts[i].transform;
                DOTween.To(() => part.position, p => part.position = p, target, _preset.flyTime)
                    .SetEase(_preset.ease).SetDelay(i * _preset.partDelay).OnComplete(() => Arrive(part));
            }
        }

        private void Arrive(Transform part)
        {
            Destroy(part.gameObject);
            _arrived++;
            if (_arrived == 1)
                FirstComplete.SafeInvoke();
            if (_arrived == parts.Count)
                Finish();
        }

        private void Finish()
        {
            OnFlyComplete.SafeInvoke();
            Destroy(gameObject);
        }
    }
}
