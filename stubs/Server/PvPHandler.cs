// Stand-in for the game's server client (NortetiaClient's PvP matchmaking): it answers on the next frame
// with an opponent as strong as the asking army: the same monsters in a new list.
using System;
using System.Collections.Generic;
using UserData;

namespace NortetiaClient
{
    public class PvPHandler
    {
        public static readonly PvPHandler instance = new PvPHandler();

        public void FindOpponent(ArmyData army, Action<ArmyData> onFound)
        {
            var opponent = new ArmyData { warlord = army.warlord, monsters = new List<NewAssets.Scripts.DataClasses.MonsterData>(army.monsters) };
            ServerConnection.Answer(() => onFound(opponent));
        }
    }
}
