using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    public static class MyUtil
    {
        /// <summary>
        /// The shader of the big one-picture atlases.
        /// </summary>
        public static Shader standartBigShader
        {
            get { return Shader.Find("Unlit/Transparent Colored"); }
        }

        /// <summary>
        /// Shows the text on a label under the parent, at the offset and scale, for the given seconds;
        /// with fadeOut it fades away over that time.
        /// </summary>
        public static void ShowFlyText(Transform parent, string text, Vector3 offset, float scale, bool fadeOut, float seconds)
        {
            UILabel label = new GameObject("FlyText").AddComponent<UILabel>();
            label.transform.parent = parent;
            label.transform.localPosition = offset;
            label.transform.localScale = Vector3.one * scale;
            label.text = text;
            if (fadeOut)
                DOTween.To(() => label.alpha, alpha => label.alpha = alpha, 0f, seconds);
            Initializer.WaitForProcedure(seconds, () => Object.Destroy(label.gameObject));
        }

        // CJK ideographs (with extension A and the compatibility block), kana and hangul.
        private const string AsianChars = @"[\u1100-\u11FF\u3040-\u30FF\u3130-\u318F\u3400-\u4DBF\u4E00-\u9FFF\uAC00-\uD7AF\uF900-\uFAFF]";

        private static readonly Regex AsianOnly = new Regex("^" + AsianChars + "+$");
        private static readonly Regex AnyAsian = new Regex(AsianChars);

        /// <summary>
        /// True when the text is not empty and every char of it is Asian.
        /// </summary>
        public static bool StringHasAsianOnlySymbols_New(string text)
        {
            return !string.IsNullOrEmpty(text) && AsianOnly.IsMatch(text);
        }

        /// <summary>
        /// True when at least one char of the text is Asian.
        /// </summary>
        public static bool HasAsianSymbols_New(string text)
        {
            return !string.IsNullOrEmpty(text) && AnyAsian.IsMatch(text);
        }

        /// <summary>
        /// True when the text is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// The int the text holds, or the default when it holds none.
        /// </summary>
        public static int SafeParseInt(string text, int defaultValue = 0)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }
    }
}
