using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers
{
    /// <summary>
    /// The monster cards of the hand.
    /// </summary>
    public class HandController : CardHandController<MonsterData>
    {
        public void InformCardsRemoved(List<MonsterData> removed)
        {
            cards.RemoveAll(removed.Contains);
        }
    }
}
