/*
 * Extension methods treat BattlefieldWindow.ButtonStates as a bit set, testing, setting and
 * clearing flags with bitwise operators.
 */
using UnityEngine;

using Skyforge;

namespace UI_Scripts.WindowManager
{
    public static class BattlefieldWidnowHelper
    {
        /// <summary>
        /// Returns true if any bit of flag is set in state, so a flag made of several bits does not
        /// need all of them.
        /// </summary>
        public static bool HasFlag(this BattlefieldWindow.ButtonStates state, BattlefieldWindow.ButtonStates flag) {
             return (state & flag) != 0;  
        }
        public static BattlefieldWindow.ButtonStates Add(this BattlefieldWindow.ButtonStates state, BattlefieldWindow.ButtonStates flag) {
            return state | flag;
        }

        public static BattlefieldWindow.ButtonStates Substract(this BattlefieldWindow.ButtonStates state, BattlefieldWindow.ButtonStates flag) {
            // Clears the flag's bits and keeps the rest, for example 0b0111 minus 0b0010 gives
            // 0b0101.
            return state & ~flag;
        }
    }
}
