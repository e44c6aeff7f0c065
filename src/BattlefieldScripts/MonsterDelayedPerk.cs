/*
 * Serializable data record that pairs a trigger type and a count with a perk.
 */
using UnityEngine;

using Newtonsoft.Json;


using BattlefieldScripts.Actions;


using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.GameScripts.Actions;
using NewAssets.Scripts.GameScripts.Attacking;
using static NewAssets.Scripts.GameScripts.Attacking.AttackDatas;

namespace BattlefieldScripts
{
    [System.Serializable]
    public class MonsterDelayedPerk
    {
        public TriggerType reduceTrigger;
        public int count;
        public PerkBit perk;

        /// <summary>
        /// Nested type that mirrors the outer fields, but holds the perk as an ActionBitSignature
        /// instead of a PerkBit.
        /// </summary>
        public class MonsterDelayedPerkSignature
        {
            public TriggerType reduceTrigger;
            public int count;
            public ActionBitSignature perk;
        }
    }
}
