/*
 * Runs every queued monster action at once, logging a warning for each entry, then schedules
 * onEnded through Initializer.WaitForProcedure with a 0.4 delay.
 */
using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions {
    public class AlphaAppearAnimation : BitActionAnimation{
        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            foreach (KeyValuePair<StringDelegate, FieldVisual> monsterAction in monstersAction)
            {
                // The warning is written once per entry, so n actions log it n times.
                LogUtility.CustomLogger.LogWarning("AlphaAppearAnimation isn't supported!");
                monsterAction.Key();
            }
            // Scheduled after the loop, so onEnded still arrives when monstersAction is empty.
            Initializer.WaitForProcedure(0.4f, () =>
            {
                onEnded();
            }, string.Empty);
        }
    }
}
