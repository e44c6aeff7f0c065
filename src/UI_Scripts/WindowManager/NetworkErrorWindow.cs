namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The network error popup; after a long inactivity it asks the player to restart.
    /// </summary>
    public class NetworkErrorWindow : WindowScriptCore<NetworkErrorWindow>
    {
        public UILabel text;

        public static NetworkErrorWindow Instance
        {
            get { return instance; }
        }

        public void ShowReset()
        {
            text.text = Localization.Localize("#network_error_reset");
            WindowManager.ShowWindow(NAME);
        }
    }
}
