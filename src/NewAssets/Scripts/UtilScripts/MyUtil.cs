using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DG.Tweening;
using Newtonsoft.Json;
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
            label.gameObject.AddComponent<AutoDestroyObject>().LifeTime = seconds;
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
        /// The MD5 of the string's UTF-8 bytes, as lower-case hex.
        /// </summary>
        public static string GetMD5(this string s)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        public static string ToJson(this object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// The object the JSON text holds; default (null) for an empty text.
        /// </summary>
        public static T JsonStringToObject<T>(this string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// The trimmed, non-empty items of a comma-separated text.
        /// </summary>
        public static List<string> StringToStringList(this string s)
        {
            return (s ?? string.Empty).Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        public static List<int> StringToIntList(this string s)
        {
            return s.StringToStringList().Select(a => SafeParseInt(a)).ToList();
        }

        /// <summary>
        /// The number the text holds, or the default when it holds none.
        /// </summary>
        public static int SafeParseInt(string s, int defaultValue = 0)
        {
            int value;
            return int.TryParse(s, out value) ? value : defaultValue;
        }
    }
}
