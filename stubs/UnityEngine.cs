// Stand-in for the Unity engine (UnityEngine), which is not to be had here: a plain stand-in with only
// the members this mod calls, so that its code runs outside the game. Its asset packs are zip archives
// whose entry paths are the asset paths.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        /// <summary>
        /// The object this component sits on.
        /// </summary>
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Puts a new component on this object and calls its Awake, private or not, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
            return component;
        }
    }

    public class Texture2D : Object
    {
    }

    public class AssetBundle : Object
    {
        private string[] _paths;

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            using var archive = new ZipArchive(new MemoryStream(binary));
            return new AssetBundle { _paths = archive.Entries.Select(entry => entry.FullName).ToArray() };
        }

        /// <summary>
        /// Finds the path whatever its case; gives null where the pack lacks it or holds another type there.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            string path = _paths.FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase));
            if (path == null)
            {
                return null;
            }
            string file = Path.GetFileNameWithoutExtension(path);
            Object asset = Path.GetExtension(path).ToLowerInvariant() switch
            {
                ".prefab" => new GameObject(file),
                ".png" => new Texture2D { name = file },
                _ => null
            };
            return asset as T;
        }

        public string[] GetAllAssetNames()
        {
            return _paths.Select(path => path.ToLowerInvariant()).ToArray();
        }
    }
}
