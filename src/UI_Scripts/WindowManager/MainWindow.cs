namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The castle: the main screen.
    /// </summary>
    public class MainWindow : WindowScriptCore<MainWindow>
    {
    }
}
