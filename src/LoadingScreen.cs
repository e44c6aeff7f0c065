using LogUtility;

/// <summary>
/// The loading screen as the payment and sign-in scripts see it: the client-version check, and the way
/// back to the login choice.
/// </summary>
public class LoadingScreen
{
    /// <summary>
    /// True while the client-version check runs: payments are not set up and a Facebook sign-in waits.
    /// </summary>
    public static bool WaitingForCheckVersion { get; set; }

    public static bool canInitPayment()
    {
        return !WaitingForCheckVersion;
    }

    /// <summary>
    /// Back to the login choice after a failed or cancelled login.
    /// </summary>
    public static void Relogin()
    {
        CustomLogger.Log("LoadingScreen: relogin");
        ShowButtons();
    }

    public static void ShowButtons()
    {
        CustomLogger.Log("LoadingScreen: login buttons shown");
    }
}
