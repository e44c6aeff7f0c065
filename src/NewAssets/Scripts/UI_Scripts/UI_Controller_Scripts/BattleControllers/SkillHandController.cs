/*
 * Keeps the warlord's skill cards; removing by trigger drops every card whose skill fires on it,
 * not just the first.
 */
using BattlefieldScripts.Actions;

namespace NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers
{
    /// <summary>
    /// The warlord's skill cards.
    /// </summary>
    public class SkillHandController : CardHandController<SkillHandData>
    {
        public void InformCardsRemoved(TriggerType trigger)
        {
            cards.RemoveAll(card => card.data.trigger == trigger);
        }
    }
}
