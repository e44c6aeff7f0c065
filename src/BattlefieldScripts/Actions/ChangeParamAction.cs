/*
 * Changes one chosen parameter on each target by an amount taken once from the value source when
 * the action runs, so Init must run first to bind that source. Health changes first pass through
 * the target's divine shield, while other parameters are changed directly. A zero amount queues no
 * step, and when nothing was queued the action fails without animating. Otherwise success is
 * reported with the first non-null target.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class ChangeParamAction : BitAction
    {
        private readonly ParamType _param;
        private readonly ParamIntValueClass _val;

        public ChangeParamAction(BitActionAnimation animation, ParamType param, ParamIntValueClass val) : base(animation)
        {
            _param = param;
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
                // A fresh copy is made for each target, since the health path replaces it with the
                // shielded amount inside the step.
                int curVal = value;
                
                FieldMonster cur = curMonster.Value;
                // Null entries are logged and skipped so they never reach the animation.
                if (cur == null)
                {
                    LogUtility.CustomLogger.LogError("Call Meltaza Please               " + _myMonster.coords + " ");
                    continue;
                }
                FieldVisual curVisual = curMonster.Value.visualElement;

                if (curVal != 0)
                    monstersAction.Add(() =>
                                       {
                                           // Only health is filtered by divine shield, so a change
                                           // of -3 to any other parameter reaches ChangeParam
                                           // unchanged.
                                           if (_param == ParamType.Health)
                                           {
                                               curVal = cur.PerformDivineShield(curVal);
                                           }
                                           int val = cur.ChangeParam(_myMonster as FieldMonster, _param, curVal);
                                           // The display text follows the sign of the requested
                                           // change, negating the returned value for reductions.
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
