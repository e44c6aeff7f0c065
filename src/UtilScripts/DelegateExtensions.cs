using System;
using UtilScripts.Common;

namespace UtilScripts
{
    public static class DelegateExtensions
    {
        /// <summary>
        /// Calls the action when there is one; a null action does nothing.
        /// </summary>
        public static void SafeInvoke(this Action action)
        {
            if (action != null)
                action();
        }

        public static void SafeInvoke(this VoidDelegate action)
        {
            if (action != null)
                action();
        }
    }
}
