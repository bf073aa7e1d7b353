/*
 * Checks that a language switch reaches both the game's string table and the plugin's settings
 * menu entry, using German texts written to a temporary JSON file and registered under the
 * plugin's guid.
 */
using System.IO;
using ModSettingsMenu.Api;
using RomesteadContentFramework.Api;
using RomesteadLocalizationAPI.Api;
using Xunit;

namespace HunterLodge.Tests;

public class LanguageTests
{
    [Fact]
    public void LanguageSwitchReachesGameStringsAndRefreshRebuildsOnlyStaleEntry()
    {
        LoadTests.LoadPlugin();
        var json = Path.GetTempFileName();
        File.WriteAllText(json, """
            {"de": {"mod.name": "Jagdhütte", "content.job": "Jäger",
                    "content.construction.1": "Jagdhütte", "content.recipe.1": "Kleinwild jagen"}}
            """);
        RomesteadLocalization.For(PluginInfo.PLUGIN_GUID).RegisterJson(json);
        var strings = RomesteadContent.Localization.Strings;
        ModSettingsRegistry.TryGet(PluginInfo.PLUGIN_GUID, out var english);
        ModSettingsRegistry.RequestRefresh();
        Assert.True(ModSettingsRegistry.TryGet(PluginInfo.PLUGIN_GUID, out var unchanged));
        // A refresh with no language change must return the very same entry object, so only a
        // stale entry gets rebuilt.
        Assert.Same(english, unchanged);

        try
        {
            RomesteadLocalization.SwitchLanguage("de");
            Assert.Equal("Jagdhütte", strings[HunterLodgeIds.ConstructionLevel1 + "*construction:name"]);
            Assert.Equal("Jäger", strings[HunterLodgeIds.HunterJob + "*job:name:feminine"]);
            Assert.Equal("Kleinwild jagen", strings[HunterLodgeIds.MeatWorkRecipeLevel1 + "*work_recipe:name"]);

            ModSettingsRegistry.RequestRefresh();
            ModSettingsRegistry.TryGet(PluginInfo.PLUGIN_GUID, out var german);
            Assert.Equal("Jagdhütte", german.Name);
        }
        finally
        {
            // Localizers and string tables are static, so switching back to English keeps the
            // later tests from seeing German texts.
            RomesteadLocalization.SwitchLanguage("en");
            File.Delete(json);
        }
    }
}
