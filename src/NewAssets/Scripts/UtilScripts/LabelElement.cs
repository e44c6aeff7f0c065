using DG.Tweening;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// A text that floats up over a unit (a damage number, a miss) in its colour and is then gone.
    /// </summary>
    public class LabelElement : MonoBehaviourExt
    {
        private const float Rise = 1f;
        private const float LifeTime = 1f;

        public UILabel label;
        public LabelColor color;

        public static void AnimateLabel(Transform target, string text, LabelColor color)
        {
            var go = new GameObject("LabelElement");
            go.transform.parent = target;
            go.transform.localPosition = Vector3.zero;
            LabelElement element = go.AddComponent<LabelElement>();
            element.color = color;
            element.label = go.AddComponent<UILabel>();
            element.label.text = text;
            DOTween.To(() => go.transform.localPosition, x => go.transform.localPosition = x, new Vector3(0, Rise, 0), LifeTime)
                .OnComplete(() => Destroy(go));
        }
    }
}
