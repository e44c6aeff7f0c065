using NewAssets.Scripts.UtilScripts;

namespace BattlefieldScripts
{
    /// <summary>
    /// The on-board look of a field element; effects and labels are placed by its transform.
    /// </summary>
    public class FieldVisual : MonoBehaviourExt
    {
    }
}
