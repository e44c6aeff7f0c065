namespace UI_Scripts.WindowManager
{
    public class PvPWindow : WindowScriptCore<PvPWindow>
    {
    }
}
