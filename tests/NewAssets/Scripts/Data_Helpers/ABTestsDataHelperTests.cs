/*
 * Tests how ABTestsDataHelper reads A/B test definitions at start-up and how ParsePlatforms turns
 * platform group names into per-platform percents. Pairs flattens a result to "Platform:Percent"
 * words so whole lists can be compared as one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.DataClasses;
using NewAssets.Scripts.Data_Helpers;
using UnityEngine;
using Xunit;

public class ABTestsDataHelperTests : SceneTest
{
    private static string Pairs(List<PercentPlatform> list)
    {
        return string.Join(" ", list.Select(p => p.Platform + ":" + p.Percent));
    }

    [Fact]
    public void TheStartReadsOneTestARowWithAnId()
    {
        EngineHost.Frame();
        List<ABTestData> tests = ABTestsDataHelper.TestsData;

        Assert.Equal(new[] { 1, 2 }, tests.Select(t => t.Id));
        ABTestData bank = tests[0];
        Assert.Equal("new_bank", bank.Name);
        Assert.True(bank.Active && bank.NewBundle && !bank.NotMobile);
        Assert.Equal(new[] { "US", "GB" }, bank.Countries);
        Assert.Equal("IPhonePlayer:10 Android:50", Pairs(bank.PlatformsAndPercents));
        Assert.True(!tests[1].Active && tests[1].NotMobile && tests[1].Countries.Count == 0);
        // The second row gives every RuntimePlatform value a 25 percent share.
        Assert.Equal(Enum.GetValues(typeof(RuntimePlatform)).Length, tests[1].PlatformsAndPercents.Count(p => p.Percent == 25));
    }

    [Fact]
    public void PlatformGroupsTakeThePercentAtTheirPosition()
    {
        // Each group takes the percent at its own position: standalone 1, mobile 2, web 3, test 4,
        // ios 6. The "Android" entry adds nothing, and spaces after commas are allowed.
        Assert.Equal("WindowsPlayer:1 LinuxPlayer:1 OSXPlayer:1 Android:2 IPhonePlayer:2 WebGLPlayer:3 OSXWebPlayer:3 WindowsWebPlayer:3 WindowsEditor:4 IPhonePlayer:6",
            Pairs(ABTestsDataHelper.ParsePlatforms("standalone, mobile,web,test,Android,ios", "1,2,3,4,5,6")));
        // Fewer percents than groups throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => ABTestsDataHelper.ParsePlatforms("ios,android", "10"));
    }

    [Fact]
    public void AnEmptyListIsReadAgain()
    {
        var helper = new ABTestsDataHelper(false);
        Assert.Equal(2, ABTestsDataHelper.TestsData.Count);
        // Swapping in an empty cached list makes the next TestsData read load both tests again.
        typeof(ABTestsDataHelper).GetField("_testsData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, new List<ABTestData>());
        Assert.Equal(2, ABTestsDataHelper.TestsData.Count);
    }
}
