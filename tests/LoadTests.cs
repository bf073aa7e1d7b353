/*
 * Loads the plugin with the console captured, then checks what it leaves in the building,
 * construction, job, recipe, map, icon and settings registries. A second test checks that a
 * missing localization file is logged as an error rather than thrown. The other test classes call
 * LoadPlugin to get the same loaded state before they start. Every registry is a static dictionary
 * keyed by id, so a later load replaces the entries an earlier one left.
 */
using System;
using System.IO;
using System.Linq;
using BepInEx;
using ModSettingsMenu.Api;
using RomesteadContentFramework.Api;
using Shared.Data;
using Xunit;

// The plugin and the stand-ins keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HunterLodge.Tests;

public class LoadTests
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter because ManualLogSource writes to the console. The
    /// finally block restores the real writer even if Load throws, and the captured text is
    /// returned so callers can assert on log lines.
    /// </summary>
    internal static string LoadPlugin()
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            new HunterLodge().Load();
        }
        finally
        {
            Console.SetOut(console);
        }

        return log.ToString();
    }

    [Fact]
    public void LoadRegistersAllContent()
    {
        // The prefix is LogInfo's padded level plus the source name, which BasePlugin takes from
        // the plugin's BepInPlugin attribute.
        Assert.Contains("[Info   :Hunter Lodge] Hunter Lodge initialized.", LoadPlugin());

        var buildings = RomesteadContent.Buildings.Registered;
        Assert.Equal(HunterLodgeIds.ExteriorMapLevel3, buildings[HunterLodgeIds.BuildingLevel3].ExteriorMap);
        Assert.Equal(HunterLodgeIds.InteriorMap, buildings[HunterLodgeIds.BuildingLevel2].InteriorMap);
        Assert.Equal(HunterLodgeIds.HunterJob, Assert.Single(buildings[HunterLodgeIds.BuildingLevel1].CitizenSlots).JobId);
        Assert.NotNull(RomesteadContent.Buildings.Types[HunterLodgeIds.BuildingType].OnLoaded);

        var constructions = RomesteadContent.Buildings.Constructions;
        // The constructions form a chain: level 1 upgrades nothing, levels 2 and 3 each upgrade
        // the building from the level below, and level 3 spawns the level 3 building.
        Assert.Null(constructions[HunterLodgeIds.ConstructionLevel1].UpgradeForId);
        Assert.Equal(HunterLodgeIds.BuildingLevel1, constructions[HunterLodgeIds.ConstructionLevel2].UpgradeForId);
        Assert.Equal(HunterLodgeIds.BuildingLevel2, constructions[HunterLodgeIds.ConstructionLevel3].UpgradeForId);
        Assert.Equal(HunterLodgeIds.BuildingLevel3, constructions[HunterLodgeIds.ConstructionLevel3].SpawnedId);
        // Counts by id prefix because Unlocked is a shared static set, so three means three lodge
        // constructions were registered with UnlockedByDefault.
        Assert.Equal(3, RomesteadContent.Buildings.Unlocked.Count(id => id.StartsWith("hunterlodge:construction:")));
        var nameKey = constructions[HunterLodgeIds.ConstructionLevel2].Name.Key;
        Assert.Equal("Hunter Lodge (Level 2)", RomesteadContent.Localization.Strings[nameKey]);

        var job = JobDataBase.GetJobOrMissing(HunterLodgeIds.HunterJob);
        Assert.Equal([4, 7, 10], job.MaxLevelUpgradeSteps);
        Assert.Equal("Hunter", RomesteadContent.Localization.Strings[job.FName.Key]);

        string[] recipes =
        [
            HunterLodgeIds.MeatWorkRecipeLevel1, HunterLodgeIds.MeatWorkRecipeLevel2,
            HunterLodgeIds.MeatWorkRecipeLevel3, HunterLodgeIds.MeatWorkRecipeLevel4
        ];
        // WorkRecipes.Register copies LevelRequirement from the options, and AddToJobGroup files
        // each recipe under the hunter job. Both must give 1, 4, 7 and 10 in recipe order, in line
        // with the job's upgrade steps 4, 7 and 10.
        Assert.Equal([1, 4, 7, 10], recipes.Select(id => WorkRecipeDataBase.GetRecipeOrMissing(id).LevelRequirement));
        Assert.Equal([1, 4, 7, 10], recipes.Select(id => RomesteadContent.WorkRecipes.JobGroups[HunterLodgeIds.HunterJob][id]));
        Assert.Equal("Hunts small game for 3 small meat.",
            RomesteadContent.Localization.Strings[HunterLodgeIds.MeatWorkRecipeLevel3 + "*work_recipe:description"]);

        var maps = RomesteadContent.Maps.Registered;
        // Only the end of the map path is fixed. The content root, by contrast, sits under
        // Paths.GameRootPath, which is AppContext.BaseDirectory here.
        Assert.EndsWith(Path.Combine("Assets", "HunterLodge", "Content", "maps", "HunterLodge_2.cmx"),
            maps[HunterLodgeIds.ExteriorMapLevel2].CmxPath);
        Assert.Equal(Path.Combine(Paths.GameRootPath, "Content"), maps[HunterLodgeIds.InteriorMap].ContentRoot);

        // The icon file must exist on disk, and the job and the level 1 construction refer to it
        // by the id it was registered under.
        Assert.True(File.Exists(RomesteadContent.Icons.Registered[HunterLodgeIds.Icon]));
        Assert.Equal(HunterLodgeIds.Icon, job.Icon);
        Assert.Equal(HunterLodgeIds.Icon, constructions[HunterLodgeIds.ConstructionLevel1].IconId);

        Assert.True(ModSettingsRegistry.TryGet(PluginInfo.PLUGIN_GUID, out var entry));
        Assert.Equal("Hunter Lodge", entry.Name);
        Assert.Equal(PluginInfo.PLUGIN_VERSION, entry.Options.Version);
    }

    [Fact]
    public void LoadLogsAFailureInsteadOfThrowing()
    {
        // Moves the localization JSON out of the output folder so Load fails on it. The finally
        // block moves it back so later tests still find it.
        var json = Path.Combine(AppContext.BaseDirectory, "Localization.json");
        File.Move(json, json + ".moved");
        try
        {
            Assert.Contains("[Error  :Hunter Lodge] Hunter Lodge initialization error:", LoadPlugin());
        }
        finally
        {
            File.Move(json + ".moved", json);
        }
    }
}
