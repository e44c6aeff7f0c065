/*
 * Debug component that logs whether the inspector-set text is all Asian characters, contains any,
 * or contains any character from the Unicode category or block named in regExpMatch, matched as
 * \p{regExpMatch}.
 */
using System.Text.RegularExpressions;

using NewAssets.Scripts.UtilScripts;

using UnityEngine;

public class AsianCharsChecker : MonoBehaviourExt
{
    public string regExpMatch;
    public string text;

    public void CheckOnlyAsian()
    {
        bool hasOnlyAsianSymbols = MyUtil.StringHasAsianOnlySymbols_New(text);

        Debug.Log("CheckOnlyAsian " + hasOnlyAsianSymbols);
    }

    public void CheckContainsAsian()
    {
        bool hasAsianSymbols = MyUtil.HasAsianSymbols_New(text);

        Debug.Log("CheckContainsAsian " + hasAsianSymbols);
    }

    public void CheckContainsAsianCustom()
    {
        // An unknown name makes the Regex constructor throw ArgumentException; characters are then
        // tested one at a time, the loop stops at the first match, and empty text logs false.
        Regex rgx = new Regex( @"\p{" + regExpMatch + "}");
        bool containsAsianSymbols = false;

        foreach (char ch in text)
        {
            bool hasAsianSymbols = rgx.IsMatch(ch.ToString());
            if (hasAsianSymbols)
            {
                containsAsianSymbols = true;
                break;
            }
        }

        Debug.Log("CheckContainsAsianCustom " + containsAsianSymbols);
    }
}
