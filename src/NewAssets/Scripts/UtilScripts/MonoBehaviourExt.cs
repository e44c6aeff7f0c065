using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// The base of the game's scripts.
    /// </summary>
    public class MonoBehaviourExt : MonoBehaviour
    {
    }
}
