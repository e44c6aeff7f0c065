/*
 * A static monster animation that ignores every trigger except ClearParams, on which it detaches
 * from its monster and destroys its own game object.
 */
using BattlefieldScripts.Core;
using UnityEngine;

namespace BattlefieldScripts.Actions
{
    public class ImmuneStaticAnimation : StaticAnimationBit
    {
        public ImmuneStaticAnimation(){}

        public override void InformTrigger(TriggerType trigger)
        {
            if (trigger == TriggerType.ClearParams)
            {
                _curMonster.DeattachStaticAnimation(this);
                Object.Destroy(gameObject);
            }
        }
    }
}
