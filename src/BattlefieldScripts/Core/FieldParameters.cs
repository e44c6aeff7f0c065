using System.Collections.Generic;
using UnityEngine;

namespace BattlefieldScripts.Core
{
    /// <summary>
    /// The state of a battle: the warlord of each side and each side's board cells.
    /// </summary>
    public class FieldParameters
    {
        private readonly FieldMonster[] _warlords;

        /// <summary>
        /// The cells of each side (indexed by ArmySide), each with the unit on it, or null while it is free.
        /// </summary>
        public readonly Dictionary<Vector2, FieldMonster>[] cells = { new Dictionary<Vector2, FieldMonster>(), new Dictionary<Vector2, FieldMonster>() };

        public FieldParameters(FieldMonster leftWarlord, FieldMonster rightWarlord)
        {
            _warlords = new[] { leftWarlord, rightWarlord };
        }

        public FieldMonster GetWarlord(ArmySide side)
        {
            return _warlords[(int)side];
        }
    }
}
