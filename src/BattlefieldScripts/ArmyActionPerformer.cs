using System;
using System.Collections.Generic;
using BattlefieldScripts.Actions;
using BattlefieldScripts.Core;
using NewAssets.Scripts.DataClasses;
using UnityEngine;

namespace BattlefieldScripts
{
    /// <summary>
    /// Makes the choices of one army's turn: which card goes to which cell, or which warlord skill is used.
    /// </summary>
    public abstract class ArmyActionPerformer
    {
        protected ArmySide _side;
        protected FieldParameters _parameters;

        public virtual void Init(Func<List<MonsterData>> enemyHand, Func<List<TriggerType>> enemySkills, ArmyControllerCore thisController, FieldParameters parameters)
        {
            _side = thisController.side;
            _parameters = parameters;
        }

        public abstract void PerformPlacingChoose(List<MonsterData> hand, List<TriggerType> skillTriggers, Action<MonsterData, Vector2> onChosen, Action<TriggerType> onSkill);

        public virtual void InformTurnStarted(List<MonsterData> hand, List<TriggerType> skillTriggers)
        {
        }

        /// <summary>
        /// The text a skill card shows for the skill's value; the values are plain numbers, shown as they are.
        /// </summary>
        protected string GetValue(string skillValue)
        {
            return skillValue;
        }
    }
}
