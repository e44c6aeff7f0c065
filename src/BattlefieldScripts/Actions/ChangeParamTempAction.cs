/*
 * Applies a temporary parameter buff, bounded by a trigger and a count, to every targeted monster.
 * Unlike the permanent change, the amount is requested from the value source inside each step. It
 * is therefore read when the animation runs that step, not when PerformAction is called. No target
 * is filtered, and completion always reports success with the first target, or with null for an
 * empty set.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class ChangeParamTempAction : BitAction
    {
        private ParamType _param;
        private ParamIntValueClass _val;
        private TriggerType _trigger;
        private int _count;

        public ChangeParamTempAction(BitActionAnimation animation, ParamType param, ParamIntValueClass val, TriggerType trigger, int count) : base(animation)
        {
            _param = param;
            _val = val;
            _trigger = trigger;
            _count = count;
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
            foreach (var curMonster in monsters)
            {
                FieldMonster cur = curMonster.Value;
                FieldVisual curVisual = curMonster.Value.visualElement;

                monstersAction.Add(() =>
                                   {
                                       // The value Buff returns becomes the step's text. The owner
                                       // is passed as the source only when it is a FieldMonster;
                                       // otherwise null is passed.
                                       return cur.Buff(_myMonster as FieldMonster, _param, _val.GetValue(_affected), _trigger, _count) + string.Empty;
                                   }, curVisual);
                
                if (aMon == null)
                    aMon = curMonster.Value;
            }

            _animation.Animate(monstersAction, () => { onCompleted(true, aMon); });
        }
    }
}
