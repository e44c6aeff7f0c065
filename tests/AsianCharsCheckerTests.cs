/*
 * Tests AsianCharsChecker. Check sets the text and a Unicode category, runs the three checks and
 * returns their log lines, each made of the check's name and its result. With the default Lo,
 * CJK-only text passes all three checks, mixed text fails only the all-Asian check, and Latin text
 * fails all three. Ll makes the custom check match lowercase Latin.
 */
using UnityEngine;
using Xunit;

public class AsianCharsCheckerTests : SceneTest
{
    private static string Check(string text, string regExpMatch = "Lo")
    {
        var checker = new GameObject("Checker").AddComponent<AsianCharsChecker>();
        checker.text = text;
        checker.regExpMatch = regExpMatch;
        return CaptureLog(() =>
        {
            checker.CheckOnlyAsian();
            checker.CheckContainsAsian();
            checker.CheckContainsAsianCustom();
        });
    }

    [Fact]
    public void ChecksLogWhetherTheTextIsOnlyOrPartlyAsian()
    {
        Assert.Equal("CheckOnlyAsian True\nCheckContainsAsian True\nCheckContainsAsianCustom True\n", Check("日本語"));
        Assert.Equal("CheckOnlyAsian False\nCheckContainsAsian True\nCheckContainsAsianCustom True\n", Check("abc日"));
        Assert.Equal("CheckOnlyAsian False\nCheckContainsAsian False\nCheckContainsAsianCustom False\n", Check("abc"));
        // The custom check reads the category it is given.
        Assert.EndsWith("CheckContainsAsianCustom True\n", Check("abc", "Ll"));
    }
}
