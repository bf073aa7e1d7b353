// Stand-in for the content framework plugin: a small working registry of the content that plugins
// hand it, and the game's building load that calls the OnLoaded of the building's type.
using System;
using System.Collections.Generic;
using System.Linq;
using CandideServer.Models;
using Shared.Data;
using Shared.Data.DataModels;
using Shared.Models.Construction;

namespace RomesteadContentFramework.Api;

public static class RomesteadContent
{
    public sealed class StandardBuildingContext
    {
        public int UpgradeLevel { get; init; }
        public BuildingModel Instance { get; init; }
    }

    public sealed class StandardBuildingBehavior
    {
        public (float X, float Y)? WorkerJobs { get; private set; }
        public Action<StandardBuildingContext> OnLoaded { get; set; }

        public void UseWorkerJobs(float x, float y) => WorkerJobs = (x, y);
    }

    public sealed class ConstructionOptions
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool UnlockedByDefault { get; set; }
    }

    public sealed class WorkRecipeOptions(string recipeId)
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int LevelRequirement { get; set; }

        public void AddToJobGroup(string jobId, int level)
        {
            if (!WorkRecipes.JobGroups.TryGetValue(jobId, out var group))
            {
                WorkRecipes.JobGroups[jobId] = group = new();
            }

            group[recipeId] = level;
        }
    }

    public sealed class MapOptions
    {
        public string CmxPath { get; set; }
        public string TmxPath { get; set; }
        public string ContentRoot { get; set; }
    }

    public static class Icons
    {
        public static readonly Dictionary<string, string> Registered = new();

        public static void RegisterPng(string id, string path) => Registered[id] = path;
    }

    public static class Jobs
    {
        public static void Register(JobData job, string name, string feminineName)
        {
            JobDataBase.Jobs[job.Id] = job;
            Localization.Register(job.MName.Key, name);
            Localization.Register(job.FName.Key, feminineName);
        }
    }

    public static class WorkRecipes
    {
        /// <summary>Job id to the recipes of its group, each with the job level it is listed from.</summary>
        public static readonly Dictionary<string, Dictionary<string, int>> JobGroups = new();

        public static void Register(WorkRecipeModel recipe, Action<WorkRecipeOptions> configure)
        {
            var options = new WorkRecipeOptions(recipe.Id);
            configure(options);
            recipe.LevelRequirement = options.LevelRequirement;
            WorkRecipeDataBase.Recipes[recipe.Id] = recipe;
            Localization.Register(recipe.Id + "*work_recipe:name", options.Name);
            Localization.Register(recipe.Id + "*work_recipe:description", options.Description);
        }
    }

    public static class Maps
    {
        public static readonly Dictionary<string, MapOptions> Registered = new();

        public static void Register(string id, Action<MapOptions> configure)
        {
            var options = new MapOptions();
            configure(options);
            Registered[id] = options;
        }
    }

    public static class Buildings
    {
        public static readonly Dictionary<string, StandardBuildingBehavior> Types = new();
        public static readonly Dictionary<string, BuildingData> Registered = new();
        public static readonly Dictionary<string, ConstructionModel> Constructions = new();
        public static readonly HashSet<string> Unlocked = new();

        public static void RegisterStandardType(string id, string name, Action<StandardBuildingBehavior> configure)
        {
            var behavior = new StandardBuildingBehavior();
            configure(behavior);
            Types[id] = behavior;
            Localization.Register(id + "*building_type:name", name);
        }

        public static void RegisterBuilding(BuildingData building) => Registered[building.Id] = building;

        public static void RegisterConstruction(ConstructionModel construction, Action<ConstructionOptions> configure)
        {
            var options = new ConstructionOptions();
            configure(options);
            Constructions[construction.Id] = construction;
            if (options.UnlockedByDefault)
            {
                Unlocked.Add(construction.Id);
            }

            Localization.Register(construction.Name.Key, options.Name);
            Localization.Register(construction.Id + "*construction:description", options.Description);
        }

        /// <summary>
        /// The game's load of a building: hands its type's OnLoaded the upgrade level of the
        /// construction that spawns it.
        /// </summary>
        public static void Load(BuildingModel instance)
        {
            var behavior = Types[Registered[instance.BaseId].BuildingTypeId];
            var construction = Constructions.Values.First(c => c.SpawnedId == instance.BaseId);
            behavior.OnLoaded?.Invoke(new StandardBuildingContext
            {
                UpgradeLevel = construction.UpgradeLevel,
                Instance = instance
            });
        }
    }

    /// <summary>The game's string table, key to text.</summary>
    public static class Localization
    {
        public static readonly Dictionary<string, string> Strings = new();

        public static void Register(string key, string text) => Strings[key] = text;
    }
}
