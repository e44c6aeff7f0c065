/*
 * Serializable data record that pairs a trigger type and a count with a skill action and its
 * string value.
 */
using UnityEngine;

using Newtonsoft.Json;


using BattlefieldScripts.Actions;


using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.GameScripts.Actions;
using static NewAssets.Scripts.GameScripts.Attacking.AttackDatas;
using static NewAssets.Scripts.GameScripts.Attacking.DamageCoinDatas;




namespace BattlefieldScripts
{
    [System.Serializable]
    public class MonsterDelayedSkill
    {
        public TriggerType reduceTrigger;
        public int count;
        public string skillVal;
        public ActionBit skill;
        /// <summary>
        /// Nested type that mirrors the outer fields without skillVal, and holds the skill as an
        /// ActionBitSignature.
        /// </summary>
        public class MonsterDelayedSkillSignature
        {
            public TriggerType reduceTrigger;
            public int count;
            public ActionBitSignature skill;
        }
    }
}
