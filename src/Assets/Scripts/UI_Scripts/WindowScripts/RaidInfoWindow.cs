/*
 * Declares a window type that adds no members to WindowScriptCore.
 */
using UI_Scripts.WindowManager;

namespace Assets.Scripts.UI_Scripts.WindowScripts
{
    public class RaidInfoWindow : WindowScriptCore<RaidInfoWindow>
    {
    }
}
