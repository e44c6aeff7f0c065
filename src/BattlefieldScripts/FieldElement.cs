using UnityEngine;

namespace BattlefieldScripts
{
    /// <summary>
    /// Something that stands on a board cell.
    /// </summary>
    public class FieldElement
    {
        public Vector2 coords { get; set; }
    }
}
