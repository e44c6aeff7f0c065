using System;

namespace UserData
{
    /// <summary>
    /// The player's attributes, held in memory.
    /// </summary>
    public class AttributeModule
    {
        public static readonly AttributeModule instance = new AttributeModule();

        /// <summary>
        /// When the accept-notifications window was last shown; MinValue when it never was.
        /// </summary>
        public DateTime acceptNotifWindowShown = DateTime.MinValue;
    }
}
