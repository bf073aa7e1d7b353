/*
 * Registers the lodge's PNG icon when the file exists and exposes the icon id to use. If the file
 * is missing, ConstructionIcon stays "leatherworker", which is also what any read before Register
 * returns.
 */
using RomesteadContentFramework.Api;

namespace HunterLodge;

internal static class HunterLodgeIcon
{
    public const string FallbackIcon = "leatherworker";
    public static string ConstructionIcon { get; private set; } = FallbackIcon;

    public static void Register()
    {
        var iconPath = HunterLodgeAssets.Path("hunter_lodge_full_game.png");
        if (!System.IO.File.Exists(iconPath))
        {
            return;
        }

        RomesteadContent.Icons.RegisterPng(HunterLodgeIds.Icon, iconPath);
        ConstructionIcon = HunterLodgeIds.Icon;
    }
}
