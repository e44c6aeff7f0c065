using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UI_Scripts.UIElements;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// A monster's card, big; in the promote state its promotion is shown too. Closing it calls back.
    /// </summary>
    public class MonsterWindow : WindowScriptCore<MonsterWindow>
    {
        public enum State
        {
            Info,
            Promote
        }

        public MetaCard card;
        public GameObject closeButton;

        private VoidDelegate _onClose;

        /// <summary>
        /// The flag the callers pass changes nothing here.
        /// </summary>
        public static void ShowMonsterWindow(MonsterData data, State state, VoidDelegate onClose, bool flag)
        {
            MonsterWindow window = instance;
            window._onClose = onClose;
            window.card.Init(data);
            window.card.SetScale(MetaCard.Scale.Big);
            window.card.SetState(state == State.Promote ? Card.ShowState.All : ShowStateHelper.Substract(Card.ShowState.All, Card.ShowState.Promote));
            WindowManager.ShowWindow(NAME);
        }

        private void Start()
        {
            ButtonEventListener.AddFunctionToButton(closeButton, Close);
        }

        private void Close()
        {
            WindowManager.HideWindow(NAME);
            _onClose.SafeInvoke();
        }
    }
}
