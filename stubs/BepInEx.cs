// Stand-in for BepInEx, the plug-in loader, which is not to be had here: a plain stand-in with only the
// members this mod calls or names. Log sources write their lines to standard output.
using System;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// The plug-in's own log source. Inside a plug-in this name stands before the static Logging.Logger class.
        /// </summary>
        protected ManualLogSource Logger => Logging.Logger.CreateLogSource(GetType().Name);
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName)
        {
            return new ManualLogSource(sourceName);
        }
    }

    public class ManualLogSource
    {
        private readonly string _sourceName;

        public ManualLogSource(string sourceName)
        {
            _sourceName = sourceName;
        }

        public void LogInfo(object data) => Log("Info", data);

        public void LogError(object data) => Log("Error", data);

        private void Log(string level, object data)
        {
            Console.WriteLine($"[{level}: {_sourceName}] {data}");
        }
    }
}
