// Stand-in for the BepInEx 6 plugin loader, which no registry here serves: the attributes, paths,
// config file, log source and plugin base class that the plugin uses.
using System;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin(string guid, string name, string version) : Attribute
    {
        public string GUID { get; } = guid;
        public string Name { get; } = name;
        public string Version { get; } = version;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class BepInDependency(string dependencyGuid) : Attribute
    {
        public string DependencyGUID { get; } = dependencyGuid;
    }

    public static class Paths
    {
        /// <summary>The folder the host runs from.</summary>
        public static string GameRootPath { get; } = AppContext.BaseDirectory;
    }
}

namespace BepInEx.Configuration
{
    /// <summary>
    /// Only keeps the path; BepInEx's ConfigFile also loads an existing file and holds the entries
    /// bound to it.
    /// </summary>
    public sealed class ConfigFile(string configFilePath)
    {
        public string ConfigFilePath { get; } = configFilePath;
    }
}

namespace BepInEx.Logging
{
    public sealed class ManualLogSource(string sourceName)
    {
        public string SourceName { get; } = sourceName;

        /// <summary>
        /// Writes straight to the console, whereas BepInEx's log source hands each message to its
        /// registered listeners.
        /// </summary>
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{SourceName}] {data}");

        public void LogError(object data) => Console.WriteLine($"[Error  :{SourceName}] {data}");
    }
}

namespace BepInEx.NET.Common
{
    public abstract class BasePlugin
    {
        protected BasePlugin()
        {
            var info = GetType().GetCustomAttribute<BepInPlugin>();
            Log = new ManualLogSource(info.Name);
            Config = new ConfigFile(Path.Combine(Paths.GameRootPath, "BepInEx", "config", info.GUID + ".cfg"));
        }

        public ManualLogSource Log { get; }

        public ConfigFile Config { get; }

        public abstract void Load();
    }
}
