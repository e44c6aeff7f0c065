/*
 * Calls static methods of a bundled Android helper library through Unity's Java bridge, each time
 * passing the current Unity activity read from the UnityPlayer class. GetAccountCode asks the
 * helper for the installer package name, hands it to Dev2DevScript, and returns the MyUtil.GetMD5
 * result of the device id followed by that name. CallDummyFunc and InitUtilityActivity only invoke
 * a helper method and log progress.
 */
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts {

  public class AndroidUnityUtilWrapper {

    public static string GetAccountCode() {
      string account_code = string.Empty;
      AndroidJavaClass installChecker = new AndroidJavaClass(
        "com.example.forgeofgods_unityandroidutils.InstallPackageChecker");
      if (installChecker != null) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass(
          "com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer
          .GetStatic<AndroidJavaObject>("currentActivity");
        // If the Java call returns null, the concatenation below uses the device id alone.
        string install = installChecker
          .CallStatic<string>("GetInstallerPackageName", new object[] { currentActivity });
        Dev2DevScript.SetAccountCode(install);
        account_code = MyUtil.GetMD5(LoginHelper.GetDeviceId() + install);
      }
      Debug.Log("GetAccountCode End");
      return account_code;
    }


    public static void CallDummyFunc() {
      Debug.Log("CallDummyFunc Start");
      AndroidJavaClass installChecker = new AndroidJavaClass(
        "com.example.forgeofgods_unityandroidutils.InstallPackageChecker");
      if (installChecker != null) {
        AndroidJavaClass unityPlayer = new AndroidJavaClass(
          "com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer
          .GetStatic<AndroidJavaObject>("currentActivity");
        installChecker.CallStatic("CallDummy", new object[] { currentActivity });
        Debug.Log("CallDummy Ebd");
      }
      else {
        Debug.LogError("CallDummyFunc activityClass == null");
      }
      Debug.Log("CallDummyFunc End");
    }

    public static void InitUtilityActivity() {
      Debug.Log("InitUtilityActivity Start");
      AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
      AndroidJavaClass unityUtilWrapper = new AndroidJavaClass(
        "com.example.forgeofgods_unityandroidutils.UnityAndroidUtilActivity");
      unityUtilWrapper.CallStatic("launchActivity", new object[] { currentActivity });
      Debug.Log("InitUtilityActivity End");
    }
  }
}
