// Stand-in for the Unity engine's script attributes. They only mark fields and classes; the prefab
// builder reads SerializeField.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
