using UI_Scripts.WindowManager;

namespace Assets.Scripts.UI_Scripts.WindowScripts
{
    /// <summary>
    /// Asks the player to accept notifications.
    /// </summary>
    public class AcceptNotifWindow : WindowScriptCore<AcceptNotifWindow>
    {
    }
}
