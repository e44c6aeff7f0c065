/*
 * Waits the configured delay through Initializer.WaitForProcedure, then runs every queued action
 * and calls onEnded, so the actions themselves are postponed, not just the completion.
 */
using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class DelayAnimation : BitActionAnimation
    {
        /// <summary>
        /// Passed unchanged as the wait length to WaitForProcedure.
        /// </summary>
        private readonly float _delay;
        public DelayAnimation(float delay)
        {
            _delay = delay;
        }

        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            Initializer.WaitForProcedure(_delay, () =>
            {
                foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction) {
                    monsterAction.Key.Invoke();
                }
                onEnded.Invoke();
            }, string.Empty);
        }
    }
}
