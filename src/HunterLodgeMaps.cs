/*
 * Registers the lodge's map files. There are three exterior maps, each with its own CMX file in
 * the plugin's assets but all sharing one TMX, and one interior map built from files in the game's
 * own Content folder. Each registration also passes the content root that the map's paths sit
 * under.
 */
using RomesteadContentFramework.Api;

namespace HunterLodge;

internal static class HunterLodgeMaps
{
    public static void Register()
    {
        RegisterExteriorMap(HunterLodgeIds.ExteriorMapLevel1, "HunterLodge_1.cmx");
        RegisterExteriorMap(HunterLodgeIds.ExteriorMapLevel2, "HunterLodge_2.cmx");
        RegisterExteriorMap(HunterLodgeIds.ExteriorMapLevel3, "HunterLodge_3.cmx");
        RegisterInteriorMap();
    }

    private static void RegisterExteriorMap(string mapId, string customCmxName)
    {
        // Paths are resolved here, before the options callback runs, so the callback only copies
        // the captured strings.
        var customCmx = HunterLodgeAssets.Path(System.IO.Path.Combine("Content", "maps", customCmxName));
        var customTmx = HunterLodgeAssets.Path(System.IO.Path.Combine("Content", "maps", "HunterLodge.tmx"));

        var contentRoot = HunterLodgeAssets.Path("Content");
        RomesteadContent.Maps.Register(mapId, options =>
        {
            options.CmxPath = customCmx;
            options.TmxPath = customTmx;
            options.ContentRoot = contentRoot;
        });
    }

    private static void RegisterInteriorMap()
    {
        // The interior points at the game's leather_1 interior under its install root, not at
        // plugin assets.
        var customCmx = System.IO.Path.Combine(
            BepInEx.Paths.GameRootPath, "Content", "maps", "interiors_new", "leather_1.cmx");
        var customTmx = System.IO.Path.Combine(
            BepInEx.Paths.GameRootPath, "Content", "maps", "interiors_new", "leather_1.tmx");

        var contentRoot = System.IO.Path.Combine(BepInEx.Paths.GameRootPath, "Content");
        RomesteadContent.Maps.Register(HunterLodgeIds.InteriorMap, options =>
        {
            options.CmxPath = customCmx;
            options.TmxPath = customTmx;
            options.ContentRoot = contentRoot;
        });
    }
}
