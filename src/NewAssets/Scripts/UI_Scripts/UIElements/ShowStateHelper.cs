namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    public static class ShowStateHelper
    {
        /// <summary>
        /// The mask without the part.
        /// </summary>
        public static Card.ShowState Substract(Card.ShowState mask, Card.ShowState part)
        {
            return mask & ~part;
        }
    }
}
