using System;
using System.Collections.Generic;
using BattlefieldScripts.Actions;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UtilScripts.Common;

namespace BattlefieldScripts
{
    /// <summary>
    /// A unit on the board: its stats, the skills it holds in battle (each with its value), the
    /// temporary effects that end after a number of triggers, and the static animations on it.
    /// </summary>
    public class FieldMonster : FieldElement
    {
        private readonly int[] _params = new int[2];
        private readonly FieldRandom _random;
        private readonly List<TempEffect> _tempEffects = new List<TempEffect>();

        public readonly List<KeyValuePair<SkillStaticData, string>> skills = new List<KeyValuePair<SkillStaticData, string>>();
        public readonly List<StaticAnimationBit> staticAnimations = new List<StaticAnimationBit>();

        /// <summary>
        /// The unit starts with its data's skills; a FieldMonsterVisual is bound to it.
        /// </summary>
        public FieldMonster(MonsterData data, int attack, int health, FieldVisual visualElement, FieldRandom random)
        {
            this.data = data;
            this.visualElement = visualElement;
            _random = random;
            _params[(int)ParamType.Attack] = attack;
            _params[(int)ParamType.Health] = health;
            for (int i = 0; i < data.skills.Count && i < data.skillValues.Count; i++)
                AddSkill(data.skills[i], data.skillValues[i]);
            var monsterVisual = visualElement as FieldMonsterVisual;
            if (monsterVisual != null)
                monsterVisual.monster = this;
        }

        public MonsterData data { get; private set; }

        public FieldVisual visualElement { get; private set; }

        public ObscuredInt Health
        {
            get { return _params[(int)ParamType.Health]; }
        }

        /// <summary>
        /// A unit without attack cannot attack.
        /// </summary>
        public bool canAttack
        {
            get { return _params[(int)ParamType.Attack] > 0; }
        }

        /// <summary>
        /// Whether the unit may strike back at its attacker.
        /// </summary>
        public bool CanCounter { get; set; }

        /// <summary>
        /// Rolls the unit's EvadeMelee or EvadeRanged chance (its value, in percent); true when the attack misses.
        /// </summary>
        public bool PerformEvade(FieldMonster attacker, bool isRanged, int value)
        {
            int chance = SkillValue(isRanged ? SkillType.EvadeRanged : SkillType.EvadeMelee);
            return chance > 0 && _random.Range(0, 100) < chance;
        }

        /// <summary>
        /// A divine shield takes one whole loss of health and is gone; any other change passes as it is.
        /// </summary>
        public int PerformDivineShield(int value)
        {
            int index = skills.FindIndex(s => s.Key.type == SkillType.DivineShield);
            if (value >= 0 || index < 0)
                return value;
            skills.RemoveAt(index);
            return 0;
        }

        /// <summary>
        /// Block takes its value off a loss of health, down to no loss.
        /// </summary>
        public int PerformBlock(int value)
        {
            return value < 0 ? Math.Min(0, value + SkillValue(SkillType.Block)) : value;
        }

        /// <summary>
        /// Adds the signed change to the stat, which does not go below zero; returns the change made.
        /// </summary>
        public int ChangeParam(FieldMonster source, ParamType param, int value)
        {
            int applied = Math.Max(value, -_params[(int)param]);
            _params[(int)param] += applied;
            return applied;
        }

        /// <summary>
        /// A change of the stat that is taken back after count occurrences of the trigger; returns the change made.
        /// </summary>
        public int Buff(FieldMonster source, ParamType param, int value, TriggerType trigger, int count)
        {
            int applied = ChangeParam(source, param, value);
            AddTemp(trigger, count, () => ChangeParam(source, param, -applied));
            return applied;
        }

        public void AddSkill(SkillStaticData skill, string value)
        {
            skills.Add(new KeyValuePair<SkillStaticData, string>(skill, value));
        }

        public void AddSkillTemporary(SkillStaticData skill, string value, TriggerType trigger, int count)
        {
            var entry = new KeyValuePair<SkillStaticData, string>(skill, value);
            skills.Add(entry);
            AddTemp(trigger, count, () => skills.Remove(entry));
        }

        /// <summary>
        /// One more skill of the warlord's own: its data's skills are what its skill cards are made from.
        /// </summary>
        public void AddWarlordSkill(SkillStaticData skill, string value)
        {
            data.skills.Add(skill);
            data.skillValues.Add(value);
        }

        public void DeattachStaticAnimation(StaticAnimationBit anim)
        {
            staticAnimations.Remove(anim);
        }

        /// <summary>
        /// The trigger occurred: the temporary effects bound to it count down and end at zero, and
        /// every static animation on the unit is told.
        /// </summary>
        public void InformTrigger(TriggerType trigger)
        {
            foreach (TempEffect effect in _tempEffects.ToArray())
            {
                if (effect.trigger != trigger || --effect.count > 0)
                    continue;
                _tempEffects.Remove(effect);
                effect.end();
            }
            foreach (StaticAnimationBit anim in staticAnimations.ToArray())
                anim.InformTrigger(trigger);
        }

        private int SkillValue(SkillType type)
        {
            int value;
            int index = skills.FindIndex(s => s.Key.type == type);
            return index >= 0 && int.TryParse(skills[index].Value, out value) ? value : 0;
        }

        private void AddTemp(TriggerType trigger, int count, VoidDelegate end)
        {
            _tempEffects.Add(new TempEffect { trigger = trigger, count = count, end = end });
        }

        private class TempEffect
        {
            public TriggerType trigger;
            public int count;
            public VoidDelegate end;
        }
    }
}
