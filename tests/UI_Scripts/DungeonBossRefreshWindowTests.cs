/*
 * Drives the boss refresh window for a level built by DungeonStartWindowTests.Level with 12
 * completions and promote 1. Each test adds gems, shows the window and clicks the refresh button.
 * The cases are a paid refresh that reopens the level and brings up the start window, a doubled
 * event price the gems cannot cover, and a refresh that fails because the level is already open.
 */
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UI_Scripts.UIElements;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class DungeonBossRefreshWindowTests : SceneTest
{
    private readonly DungeonElement _element;

    public DungeonBossRefreshWindowTests()
    {
        EngineHost.Frame();
        _element = new GameObject("Level").AddComponent<DungeonElement>();
        _element.level = DungeonStartWindowTests.Level(12, 1);
    }

    private void Show(int gems)
    {
        UserResourceModule.instance.ChangeResource(ResourceType.Gems, gems);
        DungeonBossRefreshWindow.ShowBossRefreshWindow(_element, _element.level);
        EngineHost.Frame();
    }

    private static void Refresh()
    {
        EngineHost.Click(DungeonBossRefreshWindow.instance.refreshButton.gameObject);
    }

    [Fact]
    public void RefreshPaysTheTierTimesTheBaseReopensTheLevelAndShowsItsStart()
    {
        Show(100);
        DungeonBossRefreshWindow w = DungeonBossRefreshWindow.instance;
        // The shown price is 40, so the click takes 100 gems down to 60; the start window is only
        // expected after about a second of run time.
        Assert.Equal("Boss 4 Refresh 40[gem]", string.Join(" ", w.wlName.text, w.masterTier.text, w.refreshButtonLabel.text, w.refreshPriceLabel.text));

        Refresh();
        Assert.Equal(60, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.True(_element.opened);
        Assert.False(DungeonBossRefreshWindow.IsInstantiatedAndShown());
        EngineHost.Run(1.1f);
        Assert.True(DungeonStartWindow.IsInstantiatedAndShown());
        Assert.Equal("Boss", DungeonStartWindow.instance.wlName.text);
    }

    [Fact]
    public void InAnEventThePriceIsDoubledAndTooFewGemsOpenTheNotEnoughWindow()
    {
        DungeonsWindow.isEvent = true;
        // 79 gems are one short of the doubled price of 80, so nothing is spent and the level
        // stays closed.
        Show(79);
        Assert.Equal("80[gem]", DungeonBossRefreshWindow.instance.refreshPriceLabel.text);

        Refresh();
        Assert.True(NotEnoughWindow.IsInstantiatedAndShown());
        Assert.Equal(79, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.False(_element.opened);
    }

    [Fact]
    public void AFailedRefreshLogsAndKeepsTheWindowOpen()
    {
        // Opening the level beforehand makes the refresh fail, so the gems stay at 100 and the
        // window stays up.
        _element.SetOpened(true, false);
        Show(100);

        string log = CaptureLog(Refresh);
        Assert.Contains("Error while trying to refresh dungeon level.", log);
        Assert.Equal(100, UserResourceModule.instance.GetResourceCount(ResourceType.Gems));
        Assert.True(DungeonBossRefreshWindow.IsInstantiatedAndShown());
    }
}
