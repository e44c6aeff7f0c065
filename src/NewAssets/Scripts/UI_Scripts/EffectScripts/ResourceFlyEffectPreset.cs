using DG.Tweening;
using UnityEngine;

namespace NewAssets.Scripts.UI_Scripts.EffectScripts
{
    /// <summary>
    /// How the icons of a fly effect move: the seconds each flies, the seconds between two of them, the
    /// ease and how far around the start they are scattered. An asset under ResourceFlyAnimationPresets.
    /// </summary>
    public class ResourceFlyEffectPreset : ScriptableObject
    {
        public float flyTime = 0.6f;
        public float partDelay = 0.05f;
        public Ease ease = Ease.InSine;
        public float spread = 30f;
    }
}
