// Stand-in for the game's server client (NortetiaClient's RaidsHandler): the raids part of the server.
// It keeps a record of each raid force on the map, by id; a request is answered on the next frame from
// that record, and changes it when it succeeds.
using System;
using System.Collections.Generic;
using Assets.Scripts.Data_Helpers;
using NortetiaClient.Core;

namespace NortetiaClient
{
    public class RaidsHandler
    {
        public class ChangeTroopsHidingResponce
        {
            public int times_discovered;
            public int times_hidden;
            public int power;
        }

        public class ForceRecord
        {
            public int power;
            public bool hidden;
            public int times_discovered;
            public int times_hidden;
        }

        public static readonly RaidsHandler instance = new RaidsHandler();

        public readonly Dictionary<long, ForceRecord> forces = new Dictionary<long, ForceRecord>();

        /// <summary>
        /// Hides (hide) or reveals the force for the price, which must be the base price times the
        /// number of earlier hides or reveals plus one. A force that is not on the map, that already
        /// is as asked, or a wrong price gets an error and no change.
        /// </summary>
        public void ChangeTroopsHiding(long forceId, bool hide, int price, Action<ChangeTroopsHidingResponce, NortetiaError> callback)
        {
            ServerConnection.Answer(() => Change(forceId, hide, price, callback));
        }

        private void Change(long forceId, bool hide, int price, Action<ChangeTroopsHidingResponce, NortetiaError> callback)
        {
            ForceRecord force;
            string error = null;
            if (!forces.TryGetValue(forceId, out force))
                error = "no raid force " + forceId;
            else if (force.hidden == hide)
                error = hide ? "the force is hidden already" : "the force is not hidden";
            else if (price != (hide ? RaidConstantsDataHelper.raid_hide_base_cost_value * (force.times_hidden + 1)
                                    : RaidConstantsDataHelper.raid_scout_base_cost_value * (force.times_discovered + 1)))
                error = "wrong price " + price;
            if (error != null)
            {
                callback(null, new NortetiaError(error));
                return;
            }
            force.hidden = hide;
            if (hide)
                force.times_hidden++;
            else
                force.times_discovered++;
            callback(new ChangeTroopsHidingResponce { times_discovered = force.times_discovered, times_hidden = force.times_hidden, power = force.power }, new NortetiaError(null));
        }
    }
}
