using System.Text.RegularExpressions;

namespace NewAssets.Scripts.UtilScripts
{
    public static class MyUtil
    {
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
    }
}
