using Assets.Scripts.UI_Scripts.WindowScripts;
using UI_Scripts.WindowManager;
using Xunit;

public class AcceptNotifControllerTests : SceneTest
{
    [Fact]
    public void TheChecksPassButTheWindowIsNotShownAsTheFileDecides()
    {
        AcceptNotifController.TryShowAcceptNotif();

        Assert.False(WindowScriptCore<AcceptNotifWindow>.IsInstantiated());
    }
}
