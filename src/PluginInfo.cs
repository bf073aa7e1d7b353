/*
 * Compile-time constants that identify the plugin. They feed the BepInPlugin attribute, which
 * requires constants, and the version, author and mod-page fields of the settings-menu
 * registration. The GUID also keys the localizer and the settings entry.
 */
namespace HunterLodge;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "IxtaVex.Romestead.HunterLodge";
    public const string PLUGIN_NAME = "Hunter Lodge";
    public const string PLUGIN_VERSION = "1.0.1";
    public const string PLUGIN_AUTHOR = "IxtaVex";
    public const string PLUGIN_AUTHOR_URL = "https://steamcommunity.com/id/syvavio666/";
    public const int NEXUS_MODS_ID = 112;
    public const string THUNDERSTORE_TEAM = "IxtaVex_Romestead";
    public const string THUNDERSTORE_MOD_NAME = "HunterLodge";
    public const string UPDATE_MANIFEST_URL = "https://cdn.jsdelivr.net/gh/syvavio233/MyMod_Version@main/HunterLodge.json";
}
