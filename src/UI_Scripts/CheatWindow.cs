/*
 * Declares the widget references for a window of developer controls: experience, level and
 * resource adjustment, AI delays, thread count, A/B group and optimisation toggles. Most are
 * public, and the Unity inspector assigns them, grouped under Header captions. The class defines
 * no methods of its own, and it takes showing, hiding and its shared instance from the
 * WindowScriptCore<CheatWindow> base. Any code that drives these widgets reaches them through
 * these fields, so renaming a serialized field loses its inspector assignment.
 */
using MyVisual;
using UnityEngine;

namespace UI_Scripts
{
namespace WindowManager
{
    /// <summary>
    /// The base type takes this class as its own type argument, so the static instance that sibling
    /// windows use is typed as the derived window.
    /// </summary>
    public class CheatWindow : WindowScriptCore<CheatWindow>
    {

        /// <summary>
        /// Because this is a const, its false value is folded into every expression that reads it
        /// at compile time, and it cannot be set from the inspector like the fields below.
        /// </summary>
        public const bool isDungeonsUnlocked = false;

        public GameObject closeButton;
        public GameObject introButton;

        public GameObject dcButton;
        public UILabel dcButtonLabel;

        public GameObject unlockLevelsButton;
        public GameObject levelsLockedContainer;
        public GameObject levelsUnlockedContainer;

        public GameObject fakeRandomButton;
        public GameObject fakeRandomActive;
        public GameObject fakeRandomInactive;

        public GameObject replayButton;

        public GameObject testBattleButton;

        public GameObject refreshFriendsShopButton;

        public GameObject loadAssetsButton;
        public GameObject unloadAssetsButton;


        public UILabel AddXP_TF;
        public ChangeStateButton addXPButton;
        public ChangeStateButton addLevelButton;
        public ChangeStateButton resetDungeonButton;

        public GameObject resourceLeft;
        public GameObject resourceRight;
        public UISprite resourceImage;
        public GameObject resourceCountLeft;
        public GameObject resourceCountRight;
        public GameObject resourceCountLeftMore;
        public GameObject resourceCountRightMore;
        public UILabel resourceCountLabel;
        public GameObject changeResourceButton;
        public GameObject setResourceButton;

        public GameObject eldenexButton;

        public GameObject resetVipButton;

        public GameObject generateDailyButton;

        public GameObject RateButton;

        public GameObject ErrorButton;

        public ChangeStateButton CrashAppButton;

        /// <summary>
        /// Header only adds a caption in the inspector and has no effect at runtime.
        /// </summary>
        [Header("EventDGbutton")]
        public GameObject eventdgButton;
        public GameObject eventdgActive;
        public GameObject eventdgInactive;

        [Header("Threads Count")]
        [SerializeField] private GameObject AddThreadsButton;
        [SerializeField] private GameObject ReduceThreadsButton;
        [SerializeField] private UILabel ThreadsCount_TF;

        public GameObject mySkillButton;
        public GameObject mySkillActive;
        public GameObject mySkillInactive;

        public GameObject oppSkillButton;
        public GameObject oppSkillActive;
        public GameObject oppSkillInactive;

        [Header("Opt")]
        public ChangeStateButton staticPanelButton;
        public ChangeStateButton disableBlurButton;
        public ChangeStateButton useCachedBundlesButton;
        public ChangeStateButton blockUnloadAnimsButton;
        public ChangeStateButton blockUnloadAssetsButton;
        public ChangeStateButton blockGCButton;

        [Header("AI Delays")]
        [SerializeField] private UIInput OuterDecisionDelayInput;
        [SerializeField] private UILabel OuterDecisionDelay_TF;
        [SerializeField] private UIInput DecisionDelayInput;
        [SerializeField] private UILabel DecisionDelay_TF;
        [SerializeField] private UIInput SkillDelayInput;
        [SerializeField] private UILabel SkillDelay_TF;

        [Header("Wheel Scroll Factor")]
        [SerializeField] private UIInput WebGL_Wheel_Input;
        [SerializeField] private UILabel WebGL_Wheel_TF;
        [SerializeField] private UIInput WebGL_Wheel_FB_Input;
        [SerializeField] private UILabel WebGL_Wheel_FB_TF;

        [Header("ABTests")]
        public UILabel ABTestGroup;
        public ChangeStateButton changeABTestGroupButton;

        public GameObject UpdateConfigsButton;
    }
}
}
