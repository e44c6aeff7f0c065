using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UtilScripts.Common;

namespace UtilScripts.ControlScripts
{
    /// <summary>
    /// Takes the taps on its object and runs the actions bound to it, in the order they were bound.
    /// </summary>
    public class ButtonListener : MonoBehaviourExt
    {
        internal readonly List<VoidDelegate> actions = new List<VoidDelegate>();

        private void OnClick()
        {
            foreach (VoidDelegate action in actions.ToArray())
                action();
        }
    }
}
