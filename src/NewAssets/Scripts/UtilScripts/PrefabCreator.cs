using System.Reflection;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    public static class PrefabCreator
    {
        /// <summary>
        /// A new object from T's default prefab ([DefaultPrefab]) under the parent, with the name, and
        /// its T. With resetTransform it sits at the parent's origin at the parent's scale.
        /// </summary>
        public static T CreateDefault<T>(Transform parent, string objectName, bool resetTransform) where T : Component
        {
            string path = typeof(T).GetCustomAttribute<DefaultPrefabAttribute>().ResourcesPath;
            GameObject created = Object.Instantiate(WindowLoader.GetPurePref(path, string.Empty));
            created.transform.parent = parent;
            created.name = objectName;
            if (resetTransform)
            {
                created.transform.localPosition = Vector3.zero;
                created.transform.localScale = Vector3.one;
            }
            return created.GetComponent<T>();
        }
    }
}
