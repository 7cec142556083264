// The start: does the host's part and no more, the plug-in loader's and then Unity's.
using System;
using MoreCompany.Cosmetics;
using Test;
using UnityEngine;

// The loader creates its manager object and adds the plug-in to it; Awake runs.
Plugin plugin = new GameObject("BepInEx_Manager").AddComponent<Plugin>();

// Unity calls Start before the first frame.
plugin.Start();

foreach (var entry in CosmeticRegistry.cosmeticInstances)
{
    Console.WriteLine($"{entry.Key}: {entry.Value.cosmeticType}, icon {entry.Value.icon.name}");
}

// Unity calls OnDestroy when the game closes.
plugin.OnDestroy();
