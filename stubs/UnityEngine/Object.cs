// Stand-in for the Unity engine (UnityEngine.Object): the base of every engine object. A destroyed
// object compares equal to null, as Unity's does.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>
        /// Destroys the object at the end of the current frame (or of the next one when called between
        /// frames), as Unity does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                EngineHost.QueueDestroy(obj);
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>
        /// Builds a new scene object from the original's prefab description.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go)
                return GameObject.Clone(go) as T;
            throw new NotSupportedException("Instantiate of " + original.GetType().Name);
        }
    }
}
