using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace NewAssets.Scripts.UI_Scripts.UIElements
{
    /// <summary>
    /// The card of a monster of the collection: its name, souls, promote step and whether it can be
    /// promoted, each shown as the state asks.
    /// </summary>
    [DefaultPrefab("Prefabs/UIElements/MetaCard")]
    public class MetaCard : Card
    {
        public enum Scale
        {
            Small,
            Big
        }

        public Transform content;
        public UILabel nameLabel;
        public UILabel soulsLabel;
        public UILabel promoteNumLabel;
        public GameObject promoteMark;

        public void Init(MonsterData data)
        {
            nameLabel.text = data.GetName();
            soulsLabel.text = data.souls.ToString();
            promoteNumLabel.text = data.promote_num.ToString();
        }

        /// <summary>
        /// A big card is drawn at full size, a small one at half.
        /// </summary>
        public void SetScale(Scale scale)
        {
            content.localScale = Vector3.one * (scale == Scale.Big ? 1f : 0.5f);
        }

        public void SetState(ShowState mask)
        {
            nameLabel.gameObject.SetActive((mask & ShowState.Name) != 0);
            soulsLabel.gameObject.SetActive((mask & ShowState.Souls) != 0);
            promoteNumLabel.gameObject.SetActive((mask & ShowState.PromoteNum) != 0);
            promoteMark.SetActive((mask & ShowState.Promote) != 0);
        }
    }
}
