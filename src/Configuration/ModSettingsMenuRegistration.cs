/*
 * Registers the plugin's config with the settings menu and registers it again when the menu asks
 * for a refresh. Register stores the config and subscribes to the refresh event once. Refresh
 * registers again only when the locale has changed since the last registration or the entry is
 * gone, so the translated name and description stay current.
 */
using System;
using BepInEx.Configuration;
using ModSettingsMenu.Api;

namespace HunterLodge.Configuration;

internal static class ModSettingsMenuRegistration
{
    private static ConfigFile _config;
    private static string _locale;
    /// <summary>
    /// Guards the event subscription, so repeated Register calls add only one handler.
    /// </summary>
    private static bool _subscribed;

    public static void Register(ConfigFile config)
    {
        _config = config;
        if (!_subscribed)
        {
            ModSettingsRegistry.RefreshRequested += Refresh;
            _subscribed = true;
        }

        RegisterCurrent(config);
    }

    private static void Refresh()
    {
        if (_config == null)
        {
            return;
        }

        var locale = I18n.L.CurrentLocale;
        // A failed TryGet means the entry is missing, so it is rebuilt even when the locale is
        // unchanged.
        if (_locale == locale && ModSettingsRegistry.TryGet(PluginInfo.PLUGIN_GUID, out _))
        {
            return;
        }

        RegisterCurrent(_config);
    }

    private static void RegisterCurrent(ConfigFile config)
    {
        ModSettingsRegistry.Register(
            PluginInfo.PLUGIN_GUID,
            Text("mod.name"),
            config,
            new ModSettingsModOptions
            {
                Icon = "cog",
                Version = PluginInfo.PLUGIN_VERSION,
                Author = PluginInfo.PLUGIN_AUTHOR,
                Description = Text("mod.description"),
                NexusModsId = PluginInfo.NEXUS_MODS_ID,
                ThunderstoreTeam = PluginInfo.THUNDERSTORE_TEAM,
                ThunderstoreModName = PluginInfo.THUNDERSTORE_MOD_NAME,
                UpdateManifestUrl = PluginInfo.UPDATE_MANIFEST_URL,
                HideWhenEmpty = false,
                Order = -60
            });
        _locale = I18n.L.CurrentLocale;
    }

    private static string Text(string key)
        => I18n.L.Text(key);
}
