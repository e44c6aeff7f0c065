using NewAssets.Scripts.UtilScripts;

namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    /// <summary>
    /// A monster's card.
    /// </summary>
    public class Card : MonoBehaviourExt
    {
        /// <summary>
        /// The parts of a card that are shown.
        /// </summary>
        [System.Flags]
        public enum ShowState
        {
            None = 0,
            Name = 1,
            Souls = 2,
            PromoteNum = 4,
            Promote = 8,
            All = Name | Souls | PromoteNum | Promote
        }
    }
}
