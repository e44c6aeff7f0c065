namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The information popup: the localized text of a situation ("#info_" + its name).
    /// </summary>
    public class InfoWindow : WindowScriptCore<InfoWindow>
    {
        public enum Situation
        {
            fb_auth_error
        }

        public UILabel text;

        public static void ShowWindow(Situation situation)
        {
            instance.text.text = Localization.Localize("#info_" + situation);
            WindowManager.ShowWindow(NAME);
        }
    }
}
