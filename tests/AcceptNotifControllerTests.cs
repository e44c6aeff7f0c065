using Assets.Scripts.UI_Scripts.WindowScripts;
using UI_Scripts.WindowManager;
using UserData;
using Xunit;

public class AcceptNotifControllerTests : SceneTest
{
    [Fact]
    public void TheChecksPassButTheWindowIsNotShownAsTheFileDecides()
    {
        LeagueModule.instance.CurLeague = 1;
        Assert.True(NewAssets.Scripts.DataClasses.UserData.Constants.accept_notif_window_league_lock.IsUnlocked());

        AcceptNotifController.TryShowAcceptNotif();

        Assert.False(WindowScriptCore<AcceptNotifWindow>.IsInstantiated());
    }
}
