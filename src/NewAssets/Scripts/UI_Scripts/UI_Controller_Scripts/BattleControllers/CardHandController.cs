using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UtilScripts.Common;

namespace NewAssets.Scripts.UI_Scripts.UI_Controller_Scripts.BattleControllers
{
    /// <summary>
    /// A row of cards in the battle window.
    /// </summary>
    public class CardHandController<T> : MonoBehaviourExt
    {
        public readonly List<T> cards = new List<T>();

        public void RemoveAllCards()
        {
            cards.Clear();
        }

        /// <summary>
        /// The cards are in place at once, animated or not, so onCompleted runs now.
        /// </summary>
        public void InformCardsAdded(List<T> added, VoidDelegate onCompleted, bool animated)
        {
            cards.AddRange(added);
            onCompleted();
        }
    }
}
