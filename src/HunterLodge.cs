/*
 * Plugin entry point. On load it reads the JSON translations next to the assembly and registers
 * the settings, then the icon, job, recipes, maps and building, and last pushes translated strings
 * into the game. A language change pushes those strings again. Any exception during load is
 * logged, stops the remaining registrations and is not rethrown.
 */
using System;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using BepInEx.NET.Common;
using HunterLodge.Configuration;

namespace HunterLodge;

[BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, PluginInfo.PLUGIN_VERSION)]
[BepInDependency("IxtaVex.Romestead.RomesteadContentFramework")]
[BepInDependency("IxtaVex.Romestead.LocalizationAPI")]
[BepInDependency("IxtaVex.Romestead.ModSettingsMenu")]
public sealed class HunterLodge : BasePlugin
{
    internal static ManualLogSource Logger { get; private set; }

    public override void Load()
    {
        // Set before the try block so the catch block can log.
        Logger = Log;
        try
        {
            Logger.LogInfo("=============================================");
            Logger.LogInfo($"{PluginInfo.PLUGIN_NAME} initializing...");
            Logger.LogInfo($"Author: {PluginInfo.PLUGIN_AUTHOR}({PluginInfo.PLUGIN_AUTHOR_URL})");

            var assemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Translations load before any registration because the settings, job, recipe and
            // building code all call I18n.L.Text.
            I18n.L.RegisterJson(System.IO.Path.Combine(assemblyPath, "Localization.json"));
            I18n.L.LanguageChanged += OnLanguageChanged;

            ModSettingsMenuRegistration.Register(Config);

            // The icon comes first because the job and the building copy
            // HunterLodgeIcon.ConstructionIcon at the moment they register.
            HunterLodgeIcon.Register();
            HunterLodgeJob.Register();
            HunterLodgeWorkRecipe.Register();
            HunterLodgeMaps.Register();
            HunterLodgeBuilding.Register();
            I18n.ApplyGameStrings();

            Logger.LogInfo($"{PluginInfo.PLUGIN_NAME} initialized.");
            Logger.LogInfo("=============================================");
        }
        catch (Exception ex)
        {
            Logger.LogError($"{PluginInfo.PLUGIN_NAME} initialization error: {ex.Message}\n{ex.StackTrace}");
        }
    }

    private static void OnLanguageChanged(string locale)
    {
        I18n.ApplyGameStrings();
    }
}
