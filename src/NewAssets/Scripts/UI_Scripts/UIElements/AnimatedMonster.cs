using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UtilScripts;
using UtilScripts.Common;

namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    /// <summary>
    /// A monster shown on a window.
    /// </summary>
    public class AnimatedMonster : MonoBehaviourExt
    {
        /// <summary>
        /// Shows the monster (its animation is art that is not here), then calls onShown when there is one.
        /// </summary>
        public void Init(MonsterData data, VoidDelegate onShown)
        {
            onShown.SafeInvoke();
        }
    }
}
