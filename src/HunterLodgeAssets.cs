/*
 * Builds an absolute path under Assets/HunterLodge in the assembly's folder, e.g. "x.png" becomes
 * <pluginDir>/Assets/HunterLodge/x.png.
 */
using System.IO;
using System.Reflection;

namespace HunterLodge;

internal static class HunterLodgeAssets
{
    public static string Path(string fileName)
        => System.IO.Path.Combine(
            System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
            "Assets",
            "HunterLodge",
            fileName);
}
