using DG.Tweening;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// A text that floats up over a unit (a damage number, a miss) in its colour and is then gone.
    /// </summary>
    public static class LabelElement
    {
        private const float Rise = 1f;
        private const float LifeTime = 1f;

        public static void AnimateLabel(Transform target, string text, LabelColor color)
        {
            var go = new GameObject("LabelElement");
            go.transform.parent = target;
            go.transform.localPosition = Vector3.zero;
            UILabel label = go.AddComponent<UILabel>();
            label.text = text;
            label.color = color == LabelColor.Red ? new Color(1f, 0f, 0f) : new Color(0f, 1f, 0f);
            DOTween.To(() => go.transform.localPosition, x => go.transform.localPosition = x, new Vector3(0, Rise, 0), LifeTime)
                .OnComplete(() => Object.Destroy(go));
        }
    }
}
