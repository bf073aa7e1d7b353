// The host's part, which the BepInEx loader and the game play in a real install: creates the plugin,
// calls Load, prints what it registered, loads one lodge and, when asked, switches the language.
// Arguments: the lodge level (1 to 3, default 3), the hunter's job level (default 5), a locale.
using System;
using System.Linq;
using CandideServer;
using CandideServer.Models;
using CandideServer.Models.Citizen;
using CandideServer.Models.WorkOrders;
using CandideServer.SimulationModels;
using ModSettingsMenu.Api;
using RomesteadContentFramework.Api;
using RomesteadLocalizationAPI.Api;
using Shared.Data;

// Loads the plugin and prints what it registered: constructions, the hunter job, recipes, maps and
// the settings entry. It then builds a hunter job with one part-done order per recipe, ties it to
// a lodge through citizen slot 1, and prints the queue before and after the lodge loads. The
// citizen, job and slot entries all use id 1, so they must stay in step. A third argument switches
// every localizer's language, requests a settings refresh and prints the content again.
const string HunterJob = "hunterlodge:job:hunter";
// int.Parse throws on a non-numeric argument, and a missing argument falls back to level 3.
var lodgeLevel = args.Length > 0 ? int.Parse(args[0]) : 3;
var hunterLevel = args.Length > 1 ? int.Parse(args[1]) : 5;

new HunterLodge.HunterLodge().Load();
PrintContent();

// The game loads a lodge whose hunter has one part-done order of each hunting recipe.
ServerGameState.Citizens[1] = new CitizenModel { CurrentJobLevel = hunterLevel };
var hunter = new JobSim { BaseId = HunterJob, CitizenId = 1 };
foreach (var recipeId in WorkRecipeDataBase.Recipes.Keys)
{
    // Id is read before Add, so the ids run 1, 2, 3 and so on. Each order starts at 120 of 200, so
    // the "after" print shows any progress the load changes.
    hunter.WorkQueue.Add(new WorkOrderModel
    {
        Id = hunter.WorkQueue.Count + 1, RecipeId = recipeId, CurrentProgress = 120f, RequiredProgress = 200f
    });
}

ServerGameState.Jobs[1] = hunter;
ServerGameState.CitizenSlots[1] = new CitizenSlotSim { Model = { AssociatedJobId = 1 } };
// The BaseId suffix is zero-based: level 3 gives ":2" and level 1 gives ":0".
var lodge = new BuildingModel { BaseId = $"hunterlodge:building:hunter_lodge:{lodgeLevel - 1}" };
// Slot 1 is the citizen slot whose AssociatedJobId is 1, which is the hunter job.
lodge.CitizenSlots.Add(1);
Console.WriteLine($"Loading a level {lodgeLevel} lodge with a level {hunterLevel} hunter");
PrintQueue("before");
RomesteadContent.Buildings.Load(lodge);
PrintQueue("after");

if (args.Length > 2)
{
    Console.WriteLine($"Switching the language to {args[2]}");
    RomesteadLocalization.SwitchLanguage(args[2]);
    // Raises RefreshRequested for any listeners, so the settings entry can be re-read in the new
    // language.
    ModSettingsRegistry.RequestRefresh();
    PrintContent();
}

void PrintContent()
{
    foreach (var construction in RomesteadContent.Buildings.Constructions.Values)
    {
        var materials = string.Join(", ", construction.ConstructionMaterialsRequirement.MaterialAmounts
            .Select(material => $"{material.Value} {material.Key}"));
        Console.WriteLine($"Construction {Text(construction.Name.Key)}: {materials}; progress " +
                          $"{construction.RequiredConstructionProgress}; upgrades {construction.UpgradeForId ?? "nothing"}");
    }

    var job = JobDataBase.GetJobOrMissing(HunterJob);
    Console.WriteLine($"Job {Text(job.MName.Key)}: level steps {string.Join("/", job.MaxLevelUpgradeSteps)}; icon {job.Icon}");
    foreach (var recipe in WorkRecipeDataBase.Recipes.Values)
    {
        // Recipe texts are keyed by the recipe id plus a fixed suffix, for example
        // "x*work_recipe:name" for id "x".
        Console.WriteLine($"Recipe {Text(recipe.Id + "*work_recipe:name")}: " +
                          $"{Text(recipe.Id + "*work_recipe:description")} Needs level {recipe.LevelRequirement}.");
    }

    foreach (var (id, map) in RomesteadContent.Maps.Registered)
    {
        Console.WriteLine($"Map {id}: {map.CmxPath}, {map.TmxPath}");
    }

    // If no entry is found, entry stays null and the line prints an empty name.
    ModSettingsRegistry.TryGet(HunterLodge.PluginInfo.PLUGIN_GUID, out var entry);
    Console.WriteLine($"Settings entry: {entry?.Name}");
}

void PrintQueue(string when)
{
    foreach (var order in hunter.WorkQueue)
    {
        Console.WriteLine($"  {when}: {order.RecipeId} {order.CurrentProgress}/{order.RequiredProgress}");
    }
}

static string Text(string key) => RomesteadContent.Localization.Strings[key];
