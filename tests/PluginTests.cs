using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MoreCompany.Cosmetics;
using Test;
using Test.Cosmetics;
using UnityEngine;
using Xunit;

namespace Tests
{
    // One class, so that its tests run one at a time: the log goes to Console and the registry is static.
    public class PluginTests
    {
        /// <summary>
        /// Holds every log line, since ManualLogSource writes through Console.WriteLine; the
        /// assertions search this text.
        /// </summary>
        private readonly StringWriter _log = new StringWriter();

        public PluginTests()
        {
            // Start adds to a static dictionary, so keys left by an earlier test would break the
            // exact key list asserted later.
            CosmeticRegistry.cosmeticInstances.Clear();
            Console.SetOut(_log);
        }

        /// <summary>
        /// A hat with a per-test id, prefab path, icon path and pack resource name, so LoadAssets
        /// can be given paths that a pack lacks.
        /// </summary>
        private class PackCosmetic(string id, string prefab, string icon, string pack) : StreamCosmeticGeneric
        {
            public override string cosmeticId => id;
            public override string gameObjectPath => prefab;
            public override string textureIconPath => icon;
            public override string StreamingPath => pack;
            public override CosmeticType cosmeticType => CosmeticType.HAT;
        }

        [Fact]
        public void AddingThePluginRunsAwakeWhichLogsThatTheModLoaded()
        {
            new GameObject("Manager").AddComponent<Plugin>();

            Assert.Contains("[Info: Obsarix.ObsarixModel] Obsarix Model loaded!", _log.ToString());
        }

        [Fact]
        public void StartRegistersBothHatsFromTheirPacksOnce()
        {
            Plugin plugin = new GameObject("Manager").AddComponent<Plugin>();
            plugin.Start();

            Assert.Equal(new[] { "pippomodel.squidward", "pippomodel.gabibbo" }, CosmeticRegistry.cosmeticInstances.Keys);
            CosmeticInstance squidward = CosmeticRegistry.cosmeticInstances["pippomodel.squidward"];
            // The prefab names keep the pack's case, as in "Gabibbo", because LoadAsset matches
            // paths without regard to case but takes the name from the stored entry.
            Assert.Equal((CosmeticType.HAT, "squidward_icon", "squidward"), (squidward.cosmeticType, squidward.icon.name, squidward.gameObject.name));
            CosmeticInstance gabibbo = CosmeticRegistry.cosmeticInstances["pippomodel.gabibbo"];
            Assert.Equal((CosmeticType.HAT, "gabibbo_icon", "Gabibbo"), (gabibbo.cosmeticType, gabibbo.icon.name, gabibbo.gameObject.name));
            plugin.OnDestroy();
            // The count stays at two after OnDestroy, so it adds no further ids.
            Assert.Equal(2, CosmeticRegistry.cosmeticInstances.Count);

            // Without Start, OnDestroy registers them.
            CosmeticRegistry.cosmeticInstances.Clear();
            new GameObject("Manager").AddComponent<Plugin>().OnDestroy();
            Assert.Equal(2, CosmeticRegistry.cosmeticInstances.Count);
        }

        [Fact]
        public void LoadAssetsSkipsACosmeticWhosePrefabOrIconThePackLacks()
        {
            Plugin plugin = new GameObject("Manager").AddComponent<Plugin>();
            var cosmetics = new List<StreamCosmeticGeneric>
            {
                new PackCosmetic("test.noprefab", "Assets/Squidward/none.prefab", "Assets/Squidward/squidward_icon.png", "Test.Resources.squidward"),
                new PackCosmetic("test.noicon", "Assets/Gabibbo/Gabibbo.prefab", "Assets/Gabibbo/none.png", "Test.Resources.gabibbo")
            };
            // LoadAssets is private, so it is reached by reflection.
            typeof(Plugin).GetMethod("LoadAssets", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, new object[] { cosmetics });

            string log = _log.ToString();
            Assert.Empty(CosmeticRegistry.cosmeticInstances);
            Assert.Contains("Failed to find GameObject for cosmetic 'test.noprefab'", log);
            // The lowercase paths come from GetAllAssetNames; the log holds a listing of the
            // pack's names when the icon is missing but not when the prefab is.
            Assert.DoesNotContain("assets/squidward/squidward_icon.png", log);
            Assert.Contains("Failed to find icon Texture2D for cosmetic 'test.noicon", log);
            Assert.Contains("assets/gabibbo/gabibbo_icon.png", log);
        }
    }
}
