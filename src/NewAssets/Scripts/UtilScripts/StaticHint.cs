/*
 * Clickable hint trigger. A click localizes the title and description keys and appends any extra
 * text. It shows the hint through a HintContainer assigned in the inspector, where a second click
 * hides it, or else through the shared static HintContainer.ShowHint. The hint is anchored to
 * Widget when set, otherwise to this object's world position.
 */
using UI_Scripts.Windows.UtilScripts.BasicControls;

using UnityEngine;

using UtilScripts.Common;
using UtilScripts.ControlScripts;

namespace NewAssets.Scripts.UtilScripts
{
    [RequireComponent(typeof(ButtonListener))]
    [RequireComponent(typeof(BoxCollider))]
    public class StaticHint : MonoBehaviourExt
    {
        public string TitleLocalizationKey;
        public string DescriptionLocalizationKey;
        public UIWidget.Pivot Orientation;
        public UIWidget Widget; //может и будет null, если нужен указатель вместо виджета
        public bool AutoInit = true;
        [SerializeField] private HintContainer hintContainer;
        /// <summary>
        /// Extra text shown after the localized description; it is either empty or starts with a
        /// blank-line separator.
        /// </summary>
        private string _appendString = string.Empty;

        public void SetAppendString(string str = "")
        {
            if (string.IsNullOrEmpty(str))
            {
                _appendString = string.Empty;
            }
            else
            {
                // Replaces any earlier extra text; for example "A" becomes "\n \nA".
                _appendString = "\n \n" + str;
            }
        }

        public void AddToAppendString(string str = "")
        {
            // Skips text already present anywhere as a substring, so adding "B" to "\n \nA" gives
            // "\n \nA\n \nB" and adding "A" again changes nothing.
            if (!string.IsNullOrEmpty(str) && !_appendString.Contains(str))
            {
                _appendString = _appendString + "\n \n" + str;
            }
        }

        private void Start()
        {
            if (AutoInit)
            {
                // With AutoInit off, nothing calls ShowHint automatically and another script has
                // to call it.
                ButtonEventListener.AddFunctionToButton(this, ShowHint);
            }
        }

        public void ShowHint()
        {
            string title = Localization.Localize(TitleLocalizationKey);
            string description = Localization.Localize(DescriptionLocalizationKey) + _appendString;

            if (hintContainer != null)
            {
                // With an assigned container the click toggles: an active container is hidden
                // instead of being refreshed with new text.
                if (hintContainer.gameObject.activeSelf)
                {
                    hintContainer.Hide();
                }
                else 
                { 
                    // Unity's object bool check also treats a destroyed widget as absent, which
                    // falls back to the position anchor.
                    if (Widget)
                    {
                        hintContainer.ShowHintInstance(Widget, Orientation, title, description);
                    }
                    else
                    {
                        hintContainer.ShowHintInstance(transform.position, Orientation, title, description);
                    }
                }
            }
            else
            {
                if (Widget)
                {
                    HintContainer.ShowHint(Widget, Orientation, title, description);
                }
                else
                {
                    HintContainer.ShowHint(transform.position, Orientation, title, description);
                }
            }
        }

        public void HideHint()
        {
            // Only the assigned container is hidden; hints shown through the static path are not
            // affected here.
            if (hintContainer != null)
            {
                hintContainer.Hide();
            }
        }
    }
}
