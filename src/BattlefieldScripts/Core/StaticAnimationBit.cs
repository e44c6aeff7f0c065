using BattlefieldScripts.Actions;
using NewAssets.Scripts.UtilScripts;

namespace BattlefieldScripts.Core
{
    /// <summary>
    /// A lasting animation on a unit (a status look); the unit tells it of its triggers.
    /// </summary>
    public abstract class StaticAnimationBit : MonoBehaviourExt
    {
        protected FieldMonster _curMonster;

        public void AttachTo(FieldMonster monster)
        {
            _curMonster = monster;
            monster.staticAnimations.Add(this);
        }

        public abstract void InformTrigger(TriggerType trigger);
    }
}
