// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only what src/Plugin.cs and the example use.
// An asset bundle here is a zip archive; its assets are named after its entries and carry no pixels.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Sprite : Object
    {
    }

    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        private readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            _components.Add(component);
            // Only Awake runs here, while Unity also runs OnEnable at once on an active object.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            return _components.Find(c => c is T) as T;
        }
    }

    public class AssetBundle
    {
        private ZipArchive _archive;

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { _archive = ZipFile.OpenRead(path) } : null;
        }

        public T LoadAsset<T>(string name) where T : Object, new()
        {
            return _archive.GetEntry(name) == null ? null : new T { name = name };
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
