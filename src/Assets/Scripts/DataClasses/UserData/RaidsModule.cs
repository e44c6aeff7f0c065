using System;
using Assets.Scripts.DataClasses.RaidsData;
using NortetiaClient;
using NortetiaClient.Core;

namespace Assets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The player's raids: the requests about raid forces, sent to the server.
    /// </summary>
    public class RaidsModule
    {
        public static readonly RaidsModule instance = new RaidsModule();

        /// <summary>
        /// Asks the server to hide (hide) or reveal the force for the price, then hands its answer to
        /// the callback.
        /// </summary>
        public void ChangeTroopsHiding(RaidForceData force, bool hide, int price, Action<RaidsHandler.ChangeTroopsHidingResponce, NortetiaError> callback)
        {
            RaidsHandler.instance.ChangeTroopsHiding(force.Id, hide, price, callback);
        }
    }
}
