/*
 * The static ShowHint calls go through the shared instance, which the Shared property creates on
 * first use. ShowHintInstance fills both labels, moves the object to the point and activates it.
 * The widget overload becomes the point overload by reading the widget's world position.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace UI_Scripts.Windows.UtilScripts.BasicControls
{
    /// <summary>
    /// A hint with a title and a description, shown at a widget or a point until hidden. ShowHint uses
    /// one shared hint on the GUI layer.
    /// </summary>
    [DefaultPrefab("Prefabs/UIElements/HintContainer")]
    public class HintContainer : MonoBehaviourExt
    {
        private static HintContainer _shared;

        public UILabel titleLabel;
        public UILabel descriptionLabel;

        private static HintContainer Shared
        {
            get
            {
                // Created by the first ShowHint call and reused afterwards, so each static call
                // overwrites the hint that is showing instead of opening a second one.
                if (_shared == null)
                    _shared = PrefabCreator.CreateDefault<HintContainer>(Initializer.GetUIRoot(LayerName.GUI).transform, "HintContainer", false);
                return _shared;
            }
        }

        public static void ShowHint(UIWidget target, UIWidget.Pivot pivot, string title, string description)
        {
            Shared.ShowHintInstance(target, pivot, title, description);
        }

        public static void ShowHint(Vector3 worldPosition, UIWidget.Pivot pivot, string title, string description)
        {
            Shared.ShowHintInstance(worldPosition, pivot, title, description);
        }

        public void ShowHintInstance(UIWidget target, UIWidget.Pivot pivot, string title, string description)
        {
            // The target's position is read once, at the call, so the hint stays where it was put
            // if the widget moves later.
            ShowHintInstance(target.transform.position, pivot, title, description);
        }

        public void ShowHintInstance(Vector3 worldPosition, UIWidget.Pivot pivot, string title, string description)
        {
            titleLabel.text = title;
            descriptionLabel.text = description;
            // This sets the world position, so the hint lands on the given point whatever
            // transform its parent under the GUI root has.
            transform.position = worldPosition;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            // Hiding only deactivates the object, so the next show reuses it with fresh label
            // texts.
            gameObject.SetActive(false);
        }
    }
}
