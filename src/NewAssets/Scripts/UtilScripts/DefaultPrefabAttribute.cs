using System;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// The Resources path of the prefab a component is built from by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultPrefabAttribute : Attribute
    {
        public DefaultPrefabAttribute(string resourcesPath)
        {
            ResourcesPath = resourcesPath;
        }

        public string ResourcesPath { get; private set; }
    }
}
