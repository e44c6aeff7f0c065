// Stand-in for the Unity engine's script attributes. They mark fields and classes; the prefab builder
// reads SerializeField and AddComponent adds the components a RequireComponent names.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
            RequiredComponent = requiredComponent;
        }

        internal Type RequiredComponent { get; private set; }
    }
}
