using UnityEngine;
using UtilScripts.Common;

namespace UtilScripts.ControlScripts
{
    /// <summary>
    /// Binds actions to the taps on a button. Each call adds one more action; removing drops them all.
    /// </summary>
    public static class ButtonEventListener
    {
        public static void AddFunctionToButton(GameObject button, VoidDelegate action)
        {
            ButtonListener listener = button.GetComponent<ButtonListener>() ?? button.AddComponent<ButtonListener>();
            listener.actions.Add(action);
        }

        public static void AddFunctionToButton(Component button, VoidDelegate action)
        {
            AddFunctionToButton(button.gameObject, action);
        }

        public static void RemoveFunctionFromButton(GameObject button)
        {
            ButtonListener listener = button.GetComponent<ButtonListener>();
            if (listener != null)
                listener.actions.Clear();
        }
    }
}
