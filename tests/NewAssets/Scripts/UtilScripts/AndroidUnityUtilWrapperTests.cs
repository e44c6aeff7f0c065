/*
 * Checks AndroidUnityUtilWrapper without the native helper plugin: what the account code falls
 * back to and which bridge calls get logged.
 */
using NewAssets.Scripts.UtilScripts;
using Xunit;

public class AndroidUnityUtilWrapperTests : SceneTest
{
    [Fact]
    public void WithoutTheHelperPluginTheAccountCodeIsTheHashOfTheDeviceIdAlone()
    {
        AnalyticsHost.Events.Clear();
        // The account code is the MD5 of the device id alone, and exactly one AccountCode()
        // analytics event is recorded.
        Assert.Equal(MyUtil.GetMD5(LoginHelper.GetDeviceId()), AndroidUnityUtilWrapper.GetAccountCode());
        Assert.Equal(new[] { "AccountCode()" }, AnalyticsHost.Events);
    }

    [Fact]
    public void TheHelperCallsGoToTheBridgeAndAreLogged()
    {
        string log = CaptureLog(() =>
        {
            AndroidUnityUtilWrapper.CallDummyFunc();
            AndroidUnityUtilWrapper.InitUtilityActivity();
        });
        // Carriage returns are stripped so the two-line match holds with either line ending.
        Assert.Contains("CallDummy Ebd\nCallDummyFunc End", log.Replace("\r", ""));
        Assert.Contains("InitUtilityActivity End", log);
    }
}
