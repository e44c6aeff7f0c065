// Stand-in for the Unity engine (UnityEngine.Resources and TextAsset): assets read from the files under
// Application.dataPath + "/Resources/". A "<path>.prefab" file is the plainest form of a prefab: one
// component type's full name a line; a "<path>.txt", ".xml" or ".json" file is a TextAsset; a ".wav" or
// ".ogg" file is an AudioClip; a "<path>.json" file asked for as a ScriptableObject is one of the requested
// type with those fields. Loaded assets are cached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

        private static string Root
        {
            get { return Path.Combine(Application.dataPath, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
                return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/')))
                .Where(a => a != null).Distinct().ToArray();
        }

        private static Object Load(string path, Type type)
        {
            if (Cache.TryGetValue(path, out Object cached) && cached && Pick(cached, type) != null)
                return Pick(cached, type);
            Object asset = LoadFile(Root, path, type);
            if (asset != null)
                Cache[path] = asset;
            return Pick(asset, type);
        }

        /// <summary>
        /// Reads the asset at the path under the folder from the first file whose ending fits the type.
        /// </summary>
        internal static Object LoadFile(string folder, string path, Type type)
        {
            foreach (string extension in Extensions(type))
            {
                string file = Path.Combine(folder, path + extension);
                if (!File.Exists(file))
                    continue;
                Object asset = extension == ".prefab" ? BuildPrefab(path, true)
                    : extension == ".json" && typeof(ScriptableObject).IsAssignableFrom(type) ? (Object)JsonConvert.DeserializeObject(File.ReadAllText(file), type)
                    : extension == ".txt" || extension == ".xml" || extension == ".json" ? new TextAsset(File.ReadAllText(file))
                    : (Object)AudioClip.FromBytes(Path.GetFileName(path), File.ReadAllBytes(file));
                asset.name = Path.GetFileName(path);
                return asset;
            }
            return null;
        }

        private static Object Pick(Object asset, Type type)
        {
            if (asset == null)
                return null;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        private static IEnumerable<string> Extensions(Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
                yield return ".prefab";
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                yield return ".json";
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                yield return ".txt";
                yield return ".xml";
                yield return ".json";
            }
            if (type.IsAssignableFrom(typeof(AudioClip)))
            {
                yield return ".wav";
                yield return ".ogg";
            }
        }

        /// <summary>
        /// Builds the prefab at the Resources path: its components, then a child object for every empty
        /// GameObject or component field. An asset stays out of the scene; a scene object is built
        /// inactive and then activated, so every script wakes with its fields filled.
        /// </summary>
        internal static GameObject BuildPrefab(string path, bool asset)
        {
            string file = Path.Combine(Root, path + ".prefab");
            if (!File.Exists(file))
                return null;
            var go = new GameObject(Path.GetFileName(path), asset) { prefabPath = path };
            go.SetActive(false);
            foreach (string line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                Type type = FindType(line);
                if (type == null)
                    throw new InvalidDataException("Unknown component type " + line + " in " + file);
                go.AddComponent(type);
            }
            foreach (Component c in go.Components.ToArray())
                Fill(c, new HashSet<Type>(go.Components.Select(x => x.GetType()).Where(t => t != typeof(Transform))), asset);
            if (!asset)
                go.SetActive(true);
            return go;
        }

        private static void Fill(Component component, HashSet<Type> path, bool asset)
        {
            for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = field.FieldType;
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)) || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute)))
                        continue;
                    if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract || path.Contains(ft))
                        continue;
                    if (field.GetValue(component) != null)
                        continue;
                    var child = new GameObject(field.Name, asset);
                    child.transform.parent = component.transform;
                    if (ft == typeof(GameObject))
                    {
                        field.SetValue(component, child);
                        continue;
                    }
                    Component value = ft == typeof(Transform) ? child.transform : child.AddComponent(ft);
                    field.SetValue(component, value);
                    Fill(value, new HashSet<Type>(path) { ft }, asset);
                }
            }
        }

        private static Type FindType(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }
    }
}
