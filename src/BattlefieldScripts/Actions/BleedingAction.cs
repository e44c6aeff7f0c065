/*
 * Applies a health change from the owner to each target, passing it first through the target's
 * divine shield. The amount is taken from the value source once per call, and a zero amount queues
 * nothing. If no step was queued, the action reports failure without animating. Otherwise the
 * animation runs the steps and success is reported with the first non-null target.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class BleedingAction : BitAction
    {
        private readonly ParamIntValueClass _val;

        public BleedingAction(BitActionAnimation animation, ParamIntValueClass val) : base(animation)
        {
            _val = val;
        }

        public override void Init(FieldElement myMonster, FieldParameters parameters, ArmyControllerCore controller, FieldRandom random, BoolDelegate isRanged)
        {
            base.Init(myMonster, parameters, controller, random, isRanged);
            _val.Init(myMonster, parameters, random, isRanged);
        }

        public override void PerformAction(IEnumerable<KeyValuePair<Vector2, FieldMonster>> monsters, System.Action<bool, FieldElement> onCompleted)
        {
            Dictionary<StringDelegate, FieldVisual> monstersAction = new Dictionary<StringDelegate, FieldVisual>();
            FieldElement aMon = null;
            int value = _val.GetValue(_affected);
            foreach (var curMonster in monsters)
            {
                // This is copied for each target because the step overwrites it with the shielded
                // amount.
                int curVal = value;
                
                FieldMonster cur = curMonster.Value;
                // A null monster is logged with the owner's coordinates and skipped rather than
                // queued.
                if (cur == null)
                {
                    LogUtility.CustomLogger.LogError("Call Meltaza Please               " + _myMonster.coords + " ");
                    continue;
                }
                FieldVisual curVisual = curMonster.Value.visualElement;

                if (curVal != 0)
                    monstersAction.Add(() =>
                                       {
                                           curVal = cur.PerformDivineShield(curVal);
                                           int val = cur.ChangeParam(_myMonster as FieldMonster, ParamType.Health, curVal);
                                           // When the shielded amount is negative, the value
                                           // returned by ChangeParam is negated for display, so a
                                           // returned 4 shows as "-4".
                                           if (curVal < 0)
                                               return -val + string.Empty;
                                           return val + string.Empty;
                                       }, curVisual);
                if (aMon == null)
                    aMon = curMonster.Value;
            }

            if (monstersAction.Count == 0)
            {
                onCompleted(false, null);
                return;
            }
            
            _animation.Animate(monstersAction, () => { onCompleted(true, aMon); });
        }
    }
}
