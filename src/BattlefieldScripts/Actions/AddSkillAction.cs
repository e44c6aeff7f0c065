/*
 * Grants a fixed skill to each targeted monster through the shared action and animation pipeline.
 * Init binds the optional value source. PerformAction then builds one deferred step for each
 * surviving target, keyed to that target's visual, and hands the whole set to the animation, which
 * decides when each step runs. The completion callback always reports success with the first
 * included target, or with null when every target was skipped.
 */
using System.Collections.Generic;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts.Actions
{
    public class AddSkillAction : BitAction
    {
        private readonly SkillStaticData _skill;
        private readonly string _skillValue;
        /// <summary>
        /// Optional scaler for a numeric skill value; when it is null, the configured string is
        /// used as is.
        /// </summary>
        private ParamIntValueClass _val;

        public AddSkillAction(BitActionAnimation animation, SkillStaticData skill, string value, ParamIntValueClass val = null) : base(animation)
        {
            _skill = skill;
            _skillValue = value;
            _val = val;
        }
        
        public override void Init(FieldElement myMonster, FieldParameters parameters, ArmyControllerCore controller, FieldRandom random, BoolDelegate isRanged)
        {
            base.Init(myMonster, parameters, controller, random, isRanged);
            // The value source needs the owner and the field state before PerformAction can call
            // GetValue or GetValueMultiplier on it.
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

                // Only a value that parses as an int is scaled, and any other string passes
                // through unchanged. For example, "2" with a factor of 3 becomes "6", while a
                // result of 0 or less drops this target entirely.
                string skillValStr = _skillValue;
                if (_val != null)
                {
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
                
                // The skill is added only when the animation invokes this step, using the string
                // captured now; the step returns empty text to the animation.
                monstersAction.Add(() =>
                                   {
                                       cur.AddSkill(_skill, skillValStr);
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
