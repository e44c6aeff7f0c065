/*
 * Grants a skill only to warlord monsters, through AddWarlordSkill on each. Otherwise it follows
 * the same flow as the regular skill grant: optional value scaling, one deferred step for each
 * kept target, then a single animation call. Non-warlord targets are skipped before any value
 * work, so they never become the reported target. Completion always reports success, with null
 * when no warlord survived the filters.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class AddWarlordSkillAction : BitAction
    {
        private readonly SkillStaticData _skill;
        private readonly string _skillValue;
        /// <summary>
        /// Optional source for scaling a numeric skill value; null leaves the configured string
        /// untouched.
        /// </summary>
        private ParamIntValueClass _val;

        public AddWarlordSkillAction(BitActionAnimation animation, SkillStaticData skill, string value, ParamIntValueClass val = null) : base(animation)
        {
            _skill = skill;
            _skillValue = value;
            _val = val;
        }
        
        public override void Init(FieldElement myMonster, FieldParameters parameters, ArmyControllerCore controller, FieldRandom random, BoolDelegate isRanged)
        {
            base.Init(myMonster, parameters, controller, random, isRanged);
            if (_val != null)
            {
                _val.Init(myMonster, parameters, random, isRanged);
            }
        }

        public override void PerformAction(IEnumerable<KeyValuePair<Vector2, FieldMonster>> monsters, System.Action<bool, FieldElement> onCompleted)
        {
            Dictionary<StringDelegate, FieldVisual> monstersAction = new Dictionary<StringDelegate, FieldVisual>();
            FieldElement aMon = null;
            foreach (var curMonster in monsters)
            {
                FieldMonster cur = curMonster.Value;
                FieldVisual curVisual = curMonster.Value.visualElement;

                // The warlord flag is read from the monster's data when the action runs, not when
                // the action is built.
                if (!cur.data.is_warlord) continue;
                
                string skillValStr = _skillValue;
                if (_val != null)
                {
                    // Multiplier mode scales by GetValueMultiplier and any other mode scales by
                    // GetValue, and both touch only values that parse as int. For example, "4"
                    // times 2 gives "8", while a result of 0 or below skips this warlord.
                    if (_val.filterMode == ValueFilterMode.Multiplier)
                    {
                        int curVal;
                        if (int.TryParse(skillValStr, out curVal))
                        {
                            curVal *= _val.GetValueMultiplier(_affected);
                            if (curVal <= 0) continue;
                            skillValStr = curVal.ToString();
                        }
                    }
                    else
                    {
                        int curVal;
                        if (int.TryParse(skillValStr, out curVal))
                        {
                            curVal *= _val.GetValue(_affected);
                            if (curVal <= 0) continue;
                            skillValStr = curVal.ToString();
                        }
                    }
                }
                
                // The computed string is captured now, so the skill lands with this value whenever
                // the animation runs the step. Flying status is then refreshed on monster visuals.
                monstersAction.Add(() =>
                                   {
                                       cur.AddWarlordSkill(_skill, skillValStr);
                
                                       if (curVisual as FieldMonsterVisual != null)
                                           ((FieldMonsterVisual)curVisual).SetFlyingStatus();
                                       
                                       return string.Empty;
                                   }, curVisual);
                if (aMon == null)
                    aMon = curMonster.Value;
            }

            _animation.Animate(monstersAction, () => { onCompleted(true, aMon); });
        }
    }
}
