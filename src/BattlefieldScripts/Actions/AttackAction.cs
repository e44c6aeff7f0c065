/*
 * Resolves a basic attack from the owner onto each target, choosing a melee or ranged animation
 * from the range delegate. Init binds both animations to the owner's visual and prepares the
 * damage source, which must be non-null because Init calls it without a check. PerformAction
 * computes the damage once and aborts with failure if the owning monster cannot attack. Otherwise
 * it queues one step per target that applies evade, divine shield and block, in that order, before
 * lowering health.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class AttackAction : BitAction
    {
        private readonly ParamIntValueClass _val;
        private readonly BoolDelegate _rangeDelegate;
        /// <summary>
        /// The melee animation is also handed to the base class, so the base animation slot holds
        /// it.
        /// </summary>
        private readonly BitActionAnimation _meleeAnimation, _rangedAnimation;

        public AttackAction(BitActionAnimation meleeAnimation, BitActionAnimation rangedAnimation, ParamIntValueClass val, BoolDelegate rangeDelegate) : base(meleeAnimation)
        {
            _meleeAnimation = meleeAnimation;
            _rangedAnimation = rangedAnimation;
            _rangeDelegate = rangeDelegate;
            _val = val;
        }

        /// <summary>
        /// Animations are bound only when the owner is a FieldMonster.
        /// </summary>
        public override void Init(FieldElement myMonster, FieldParameters parameters, ArmyControllerCore controller, FieldRandom random, BoolDelegate isRanged)
        {
            base.Init(myMonster, parameters, controller, random, isRanged);
            if (myMonster is FieldMonster)
            {
                _meleeAnimation.Init(((FieldMonster)myMonster).visualElement);
                _rangedAnimation.Init(((FieldMonster)myMonster).visualElement);
            }

            _val.Init(myMonster, parameters, random, isRanged);
        }

        public override void PerformAction(IEnumerable<KeyValuePair<Vector2, FieldMonster>> monsters, System.Action<bool, FieldElement> onCompleted)
        {
            // This is read before the attack check, so the value source is queried even when the
            // action then fails.
            int curVal = _val.GetValue(_affected);
            
            
            // A unit that cannot attack ends the action as failed and plays nothing.
            if (_myMonster is FieldMonster && !((FieldMonster) _myMonster).canAttack)
            {
                onCompleted(false, null);
                return;
            }

            Dictionary<StringDelegate, FieldVisual> monstersAction = new Dictionary<StringDelegate, FieldVisual>();
            FieldElement aMon = null;
            foreach (var curMonster in monsters)
            {
                FieldMonster cur = curMonster.Value;
                FieldVisual curVisual = curMonster.Value.visualElement;
                monstersAction.Add(() =>
                                   {
                                       // The flag is set before the evade roll, so a target that
                                       // evades still has CanCounter set.
                                       cur.CanCounter = true;
                                       if (cur.PerformEvade(_myMonster as FieldMonster, _rangeDelegate(), curVal))
                                           return Localization.Localize("#attack_miss");

                                       // Each layer takes the output of the previous one. The
                                       // displayed text is the negation of the amount passed to
                                       // ChangeParam, so 5 shows as "-5".
                                       int shielded = cur.PerformDivineShield(curVal);
                                       int damage = cur.PerformBlock(shielded);
                                       cur.ChangeParam(_myMonster as FieldMonster, ParamType.Health, damage);
                                       return string.Empty + -damage;
                                   }, curVisual);
                if (aMon == null)
                    aMon = curMonster.Value;
            }

            // The range delegate is asked again here, separately from the call made inside each
            // step.
            if (_rangeDelegate())
                _rangedAnimation.Animate(monstersAction, () => { onCompleted(true, aMon); });
            else
                _meleeAnimation.Animate(monstersAction, () => { onCompleted(true, aMon); });
        }
    }
}
