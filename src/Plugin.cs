/*
 * Applies all Harmony patches on Awake, then loads the cosmetics once from asset bundles embedded
 * in this assembly and registers them with MoreCompany. Whichever of Start or OnDestroy runs first
 * calls Init; the _initialized flag makes the other a no-op. LoadAssets takes each cosmetic's
 * bundle by its StreamingPath, then loads its prefab and icon from that bundle.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection;
using Test.Cosmetics;
using UnityEngine;

using MoreCompany.Cosmetics;
using MoreCompany.Utils;


namespace Test
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class Plugin : BaseUnityPlugin
    {
        private const string modGUID = "Obsarix.ObsarixModel";
        private const string modName = "Obsarix Model";
        private const string modVersion = "1.0.0.0";

        private static Harmony _harmony;

        /// <summary>
        /// Without this guard, a second Init would register the same cosmetic IDs again.
        /// </summary>
        private bool _initialized;
        private static Plugin instance;

        public static ManualLogSource mls;

        /// <summary>
        /// Runs before any instance exists, so Awake can use the logger and Harmony.
        /// </summary>
        static Plugin()
        {
            mls = BepInEx.Logging.Logger.CreateLogSource(modGUID);
            _harmony = new Harmony(modGUID);
        }

        void Awake()
        {
            // Only the first instance is kept, but PatchAll below still runs on every Awake.
            if (instance == null)
            {
                instance = this;
            }

            _harmony.PatchAll();

            mls.LogInfo($"{modName} loaded!");

        }

        public void Start()
        {
            if (!_initialized)
            {
                _initialized = true;
                Init();
            }
        }

        public void OnDestroy()
        {
            if (!_initialized)
            {
                _initialized = true;
                Init();
            }
        }

        private void Init()
        {
            // A new cosmetic needs a StreamCosmeticGeneric subclass added here.
            var items = new List<StreamCosmeticGeneric>
            {
                    new Squidward(),
                    new Gabibbo()
            };
            LoadAssets(items);
        }

        void LoadAssets(IEnumerable<StreamCosmeticGeneric> cosmetics)
        {
            mls.LogInfo("Loading assets for LRCCosmetics");

            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // This check only logs, and the loop below still runs.
            if (thisAssembly == null)
            {
                mls.LogError("Failed to get assemlby.");
            }

            foreach (StreamCosmeticGeneric cosmetic in cosmetics)
            {
                AssetBundle bundle = BundleUtilities.LoadBundleFromInternalAssembly(cosmetic.StreamingPath, thisAssembly);
                GameObject gameObject = bundle.LoadPersistentAsset<GameObject>(cosmetic.gameObjectPath);
                if (gameObject == null)
                {
                    mls.LogError($"Failed to find GameObject for cosmetic '{cosmetic.cosmeticId}' at path '{cosmetic.gameObjectPath}'");
                    // A missing prefab skips the cosmetic, and its asset names are not logged.
                    continue;
                }
                Texture2D texture = bundle.LoadPersistentAsset<Texture2D>(cosmetic.textureIconPath);
                // A missing icon skips registration but still logs the bundle's asset names.
                if (texture == null)
                {
                    mls.LogError($"Failed to find icon Texture2D for cosmetic '{cosmetic.cosmeticId} at path '{cosmetic.textureIconPath}'");
                }
                else
                {
                    // The prefab gets a CosmeticInstance with the ID, icon and type, and is
                    // registered under cosmeticId.
                    CosmeticInstance cosmeticInstance = gameObject.AddComponent<CosmeticInstance>();
                    cosmeticInstance.cosmeticId = cosmetic.cosmeticId;
                    cosmeticInstance.icon = texture;
                    cosmeticInstance.cosmeticType = cosmetic.cosmeticType;
                    CosmeticRegistry.cosmeticInstances.Add(cosmetic.cosmeticId, cosmeticInstance);
                    mls.LogInfo($"Successfully loaded cosmetic: {cosmetic.cosmeticId}");
                }
                // Logging every asset name helps match gameObjectPath and textureIconPath to the
                // bundle's contents.
                string[] names = bundle.GetAllAssetNames();
                foreach (var name in names)
                {
                    mls.LogInfo(name);
                }
            }
        }
    }
}
