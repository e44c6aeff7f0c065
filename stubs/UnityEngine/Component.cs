// Stand-in for the Unity engine (UnityEngine.Component, Behaviour and the colliders): a part of a
// GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            destroyed = true;
            gameObject.RemoveComponent(this);
        }
    }

    public class Collider : Component
    {
        /// <summary>
        /// Only stored in this stub; in Unity, disabling a collider also takes it out of physics
        /// collisions and queries.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
                {
                    if (value)
                        mb.Activate();
                    else
                        mb.Deactivate();
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }
}
