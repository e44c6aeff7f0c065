// Stand-in for the Unity engine (UnityEngine.Transform): the place of a GameObject in the hierarchy,
// its local position and scale, and the world position that follows from its parents.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform _parent;

        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (!ReferenceEquals(_parent, null))
                    _parent.Children.Remove(this);
                _parent = value;
                if (!ReferenceEquals(value, null))
                    value.Children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// With worldPositionStays false the local position and scale are kept under the new parent.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 local = localPosition;
            parent = newParent;
            if (!worldPositionStays)
                localPosition = local;
        }

        public Vector3 lossyScale
        {
            get { return ReferenceEquals(_parent, null) ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(_parent, null) ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (ReferenceEquals(_parent, null))
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = _parent.lossyScale;
                Vector3 offset = value - _parent.position;
                localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        private static float Divide(float value, float scale)
        {
            return scale == 0f ? 0f : value / scale;
        }

        /// <summary>
        /// Finds a direct child by name, inactive ones included.
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (Transform child in Children)
                if (child.name == childName)
                    return child;
            return null;
        }
    }
}
