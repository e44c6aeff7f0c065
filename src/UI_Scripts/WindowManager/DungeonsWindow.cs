namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The dungeon map.
    /// </summary>
    public class DungeonsWindow : WindowScriptCore<DungeonsWindow>
    {
        /// <summary>
        /// True while the event's dungeon is shown.
        /// </summary>
        public static bool isEvent;
    }
}
