/*
 * Grants a skill temporarily to every targeted monster, tied to a trigger and a count that are
 * both passed straight to the monster. No target is filtered and no value is scaled, so each
 * target gets one deferred step keyed to its visual. Completion always reports success with the
 * first target.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class AddSkillTempAction : BitAction
    {
        private readonly SkillStaticData _skill;
        private readonly string _skillValue;
        private readonly TriggerType _trigger;
        private readonly int _count;

        public AddSkillTempAction(BitActionAnimation animation, SkillStaticData skill, string value, TriggerType trigger, int count) : base(animation)
        {
            _skill = skill;
            _skillValue = value;
            _trigger = trigger;
            _count = count;
        }

        public override void PerformAction(IEnumerable<KeyValuePair<Vector2, FieldMonster>> monsters, System.Action<bool, FieldElement> onCompleted)
        {
            Dictionary<StringDelegate, FieldVisual> monstersAction = new Dictionary<StringDelegate, FieldVisual>();
            // Stays null when no targets are passed, and success is still reported in that case.
            FieldElement aMon = null;
            foreach (var curMonster in monsters)
            {
                FieldMonster cur = curMonster.Value;
                FieldVisual curVisual = curMonster.Value.visualElement;
                monstersAction.Add(() =>
                {
                    cur.AddSkillTemporary(_skill, _skillValue, _trigger, _count);
                    // The step's text is the count itself; a count of 3 yields "3".
                    return string.Empty + _count;
                }, curVisual);
                if (aMon == null)
                    aMon = curMonster.Value;
            }

            _animation.Animate(monstersAction, () => { onCompleted(true, aMon); });
        }
    }
}
