// Stand-in for the MoreCompany mod, which is not to be had here: only the cosmetic registry and the
// bundle helpers that this mod calls, written from its calls.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace MoreCompany.Cosmetics
{
    public enum CosmeticType
    {
        HAT
    }

    public abstract class CosmeticGeneric
    {
        public abstract string cosmeticId { get; }

        public abstract string gameObjectPath { get; }

        public abstract string textureIconPath { get; }

        public abstract CosmeticType cosmeticType { get; }
    }

    public class CosmeticInstance : MonoBehaviour
    {
        public string cosmeticId;
        public Texture2D icon;
        public CosmeticType cosmeticType;
    }

    public static class CosmeticRegistry
    {
        public static Dictionary<string, CosmeticInstance> cosmeticInstances = new Dictionary<string, CosmeticInstance>();
    }
}

namespace MoreCompany.Utils
{
    public static class BundleUtilities
    {
        /// <summary>
        /// Loads the pack held in the given assembly's embedded resource of that name.
        /// </summary>
        public static AssetBundle LoadBundleFromInternalAssembly(string filename, Assembly assembly)
        {
            using Stream stream = assembly.GetManifestResourceStream(filename);
            using var memory = new MemoryStream();
            stream.CopyTo(memory);
            return AssetBundle.LoadFromMemory(memory.ToArray());
        }

        public static T LoadPersistentAsset<T>(this AssetBundle bundle, string name) where T : Object
        {
            return bundle.LoadAsset<T>(name);
        }
    }
}
