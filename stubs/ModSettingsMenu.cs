// Stand-in for the settings menu plugin: one entry per plugin guid, and the host's refresh request.
using System;
using System.Collections.Generic;
using BepInEx.Configuration;

namespace ModSettingsMenu.Api;

public sealed class ModSettingsModOptions
{
    public string Icon { get; set; }
    public string Version { get; set; }
    public string Author { get; set; }
    public string Description { get; set; }
    public int NexusModsId { get; set; }
    public string ThunderstoreTeam { get; set; }
    public string ThunderstoreModName { get; set; }
    public string UpdateManifestUrl { get; set; }
    public bool HideWhenEmpty { get; set; }
    public int Order { get; set; }
}

public sealed record ModSettingsEntry(string Guid, string Name, ConfigFile Config, ModSettingsModOptions Options);

public static class ModSettingsRegistry
{
    private static readonly Dictionary<string, ModSettingsEntry> Entries = new();

    public static event Action RefreshRequested;

    /// <summary>Adds the plugin's entry, replacing an earlier one of the same guid.</summary>
    public static void Register(string guid, string name, ConfigFile config, ModSettingsModOptions options)
        => Entries[guid] = new ModSettingsEntry(guid, name, config, options);

    public static bool TryGet(string guid, out ModSettingsEntry entry) => Entries.TryGetValue(guid, out entry);

    /// <summary>The host's refresh request, as when the menu opens.</summary>
    public static void RequestRefresh() => RefreshRequested?.Invoke();
}
