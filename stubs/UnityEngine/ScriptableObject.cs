// Stand-in for the Unity engine (UnityEngine.ScriptableObject): a data asset. Resources builds one
// from a "<path>.json" file that holds its fields.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
