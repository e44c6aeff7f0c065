/*
 * Wraps another animation and drops any step whose text reads as zero before passing the rest on.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class ValueCheckAnimation : BitActionAnimation
    {
        private BitActionAnimation _lowerAnimation;
        
        public ValueCheckAnimation(BitActionAnimation lowerAnimation)
        {
            _lowerAnimation = lowerAnimation;
        }

        public override void Animate(Dictionary<StringDelegate, FieldVisual> monstersAction, System.Action onEnded)
        {
            Dictionary<StringDelegate, FieldVisual> newActions = new Dictionary<StringDelegate, FieldVisual>();
            
            foreach (var monsterToParam in monstersAction)
            {
                // Each step is executed here, once, so its effect happens before the wrapped
                // animation starts; the wrapped animation receives only the cached text.
                string text = monsterToParam.Key();

                int curVal;
                // Non-numeric text, such as a miss message, passes through. For example, "0" is
                // dropped but "-3" is kept.
                if (int.TryParse(text, out curVal))
                {
                    if (curVal == 0) continue;
                }
                newActions.Add(() => text, monsterToParam.Value);
            }
            
            _lowerAnimation.Animate(newActions, onEnded);
        }
    }
}
