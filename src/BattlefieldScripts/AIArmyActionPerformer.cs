using System;
using System.Collections.Generic;
using BattlefieldScripts.Actions;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts.Common;

namespace BattlefieldScripts
{
    /// <summary>
    /// The computer's army: it places the first card of its hand on the first free cell of its side,
    /// or uses its first warlord skill. In Training it prefers cards; otherwise it opens with a skill.
    /// </summary>
    public class AIArmyActionPerformer : ArmyActionPerformer
    {
        public bool waitTimeBeforePlacement;
        public bool canConcede;

        private FieldScriptWrapper.StartBattleArmyParams.BattleType _battleType;

        public void SetAiDecicionMaker(FieldScriptWrapper.StartBattleArmyParams.BattleType battleType)
        {
            _battleType = battleType;
        }

        public override void PerformPlacingChoose(List<MonsterData> hand, List<TriggerType> skillTriggers, Action<MonsterData, Vector2> onChosen, Action<TriggerType> onSkill)
        {
            VoidDelegate choose = () =>
            {
                List<Vector2> free = new List<Vector2>();
                foreach (KeyValuePair<Vector2, FieldMonster> cell in _parameters.cells[(int)_side])
                    if (cell.Value == null)
                        free.Add(cell.Key);
                bool canPlace = hand.Count > 0 && free.Count > 0;
                if (skillTriggers.Count > 0 && (!canPlace || _battleType != FieldScriptWrapper.StartBattleArmyParams.BattleType.Training))
                    onSkill(skillTriggers[0]);
                else if (canPlace)
                    onChosen(hand[0], free[0]);
            };
            if (waitTimeBeforePlacement)
                Initializer.WaitForProcedure(Constants.AiPlacementDelay, choose, string.Empty);
            else
                choose();
        }
    }
}
