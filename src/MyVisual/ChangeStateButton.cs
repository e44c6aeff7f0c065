using NewAssets.Scripts.UtilScripts;

namespace MyVisual
{
    /// <summary>
    /// A button that can be locked. A locked button still takes taps; its handlers read lockedState.
    /// </summary>
    public class ChangeStateButton : MonoBehaviourExt
    {
        public bool lockedState { get; private set; }

        public void SetLocked(bool locked)
        {
            lockedState = locked;
        }
    }
}
