/*
 * Mirrors one Spine skeleton bone onto a Unity transform. After InitSpineBone supplies the source
 * bone, each Update of an active instance copies the bone's world X and Y into the local position,
 * with Z fixed at zero.
 */
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace Gameplay
{
    public class Bone : MonoBehaviourExt
    {
        bool _isActive;
        Spine.Bone _sourceBone;

        public bool IsActive => _isActive;
        public string Name => _sourceBone.Data.Name;

        protected void Update()
        {
            if (!_isActive)
                return;
            UpdateTransform();
        }

        void UpdateTransform()
        {
            // Spine world coordinates are written as local ones, so they are relative to this
            // object's parent.
            transform.localPosition = new Vector3(_sourceBone.WorldX, _sourceBone.WorldY, 0);
        }

        public void InitSpineBone(Spine.Bone bone)
        {
            _sourceBone = bone;
            name = Name;
        }

        public void Activate(bool isActivate)
        {
            _isActive = isActivate;
            // The transform is refreshed even when deactivating, so the object holds the current
            // pose while inactive.
            UpdateTransform();
        }

        public void Remove()
        {
            Destroy(gameObject);
        }
    }
}
