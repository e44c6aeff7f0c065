using BattlefieldScripts.Actions;
using BattlefieldScripts.Core;
using UnityEngine;

namespace BattlefieldScripts.Replays
{
    /// <summary>
    /// One recorded choice of a battle: a card placed on a cell, or a warlord skill used.
    /// </summary>
    public class StepData
    {
        public enum ChooseType
        {
            Card,
            SkillUsed
        }

        public ArmySide side;
        public ChooseType type;
        public int chosenMonster;
        public Vector2 chosenPlace;
        public TriggerType chosenSkill;
    }
}
