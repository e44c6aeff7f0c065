using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.MapData;
using NewAssets.Scripts.UtilScripts;
using UI_Scripts.WindowManager;
using UserData;

namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    /// <summary>
    /// A level on the dungeon map. A boss level, once beaten, stays closed until it is refreshed.
    /// </summary>
    public class DungeonElement : MonoBehaviourExt
    {
        private const float LevelStartDelay = 1f;

        public LevelData level;

        public bool opened { get; private set; }

        /// <summary>
        /// Pays the price to open the closed level again; false, with nothing paid, when the level is
        /// open already.
        /// </summary>
        public bool RefreshLevel(ResourceType currency, int price)
        {
            if (opened)
                return false;
            UserResourceModule.instance.SpendResource(currency, price);
            return true;
        }

        /// <summary>
        /// Opens or closes the level; nothing is drawn, so the animation flag changes nothing here.
        /// </summary>
        public void SetOpened(bool isOpened, bool animate)
        {
            opened = isOpened;
        }

        /// <summary>
        /// Shows the level's start window, from this element, a moment later.
        /// </summary>
        public void ShowLevelStartDelayed()
        {
            Initializer.WaitForProcedure(LevelStartDelay, () => DungeonStartWindow.ShowLevelStart(level, transform.position));
        }
    }
}
