// Stand-in for the Unity engine (UnityEngine.GameObject): a named object in the scene that holds a
// Transform and components. Objects built as prefab assets stay out of the scene and run no lifecycle.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private readonly Transform _transform;
        private bool _activeSelf = true;

        internal bool isAsset;
        internal string prefabPath;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            _transform = (Transform)AddComponentInternal(typeof(Transform));
            if (!asset)
                EngineHost.Register(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed || !_activeSelf)
                    return false;
                Transform parent = transform.parent;
                return ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
                return;
            var before = new List<GameObject>();
            CollectActive(before);
            _activeSelf = value;
            foreach (GameObject go in EngineHost.Hierarchy(this))
            {
                bool was = before.Contains(go);
                bool now = go.activeInHierarchy;
                if (!was && now)
                    go.OnBecameActive();
                else if (was && !now)
                    go.OnBecameInactive();
            }
        }

        private void CollectActive(List<GameObject> result)
        {
            foreach (GameObject go in EngineHost.Hierarchy(this))
                if (go.activeInHierarchy)
                    result.Add(go);
        }

        private void OnBecameActive()
        {
            foreach (Component c in _components.ToArray())
                if (c is MonoBehaviour mb)
                    mb.Activate();
        }

        private void OnBecameInactive()
        {
            foreach (Component c in _components.ToArray())
                if (c is MonoBehaviour mb)
                    mb.Deactivate();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.RequiredComponent) == null)
                    AddComponent(required.RequiredComponent);
            Component c = AddComponentInternal(type);
            if (c is MonoBehaviour mb && activeInHierarchy)
                mb.Activate();
            return c;
        }

        internal Component AddComponentInternal(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            _components.Add(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            _components.Remove(c);
        }

        internal IEnumerable<Component> Components
        {
            get { return _components; }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        /// <summary>
        /// Finds an active object in the scene by name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.SceneObjects)
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal static GameObject Clone(GameObject original)
        {
            return Resources.BuildPrefab(original.prefabPath, false);
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            if (activeInHierarchy)
                OnBecameInactive();
            foreach (Transform child in transform.Children.ToArray())
                child.gameObject.DestroyNow();
            foreach (Component c in _components.ToArray())
                c.DestroyNow();
            Transform parent = transform.parent;
            if (!ReferenceEquals(parent, null))
                parent.Children.Remove(transform);
            destroyed = true;
            EngineHost.Unregister(this);
        }
    }
}
