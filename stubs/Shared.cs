// Stand-in for the game's shared data types: the plain data that the plugin builds, and the job and
// recipe databases that the game looks its content up in.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared.Data.DataModels;
using Shared.Data.PackedModels;
using Shared.Text;

namespace Shared.Text
{
    public readonly record struct StringId(string Key)
    {
        public static explicit operator StringId(string key) => new(key);
    }
}

namespace Shared.Data
{
    public static class JobDataBase
    {
        public static readonly Dictionary<string, JobData> Jobs = new();
        public static readonly JobData Missing = new() { Id = "missing" };

        public static JobData GetJobOrMissing(string id) => Jobs.GetValueOrDefault(id, Missing);
    }

    public static class WorkRecipeDataBase
    {
        public static readonly Dictionary<string, WorkRecipeModel> Recipes = new();
        public static readonly WorkRecipeModel Missing = new() { Id = "missing" };

        public static WorkRecipeModel GetRecipeOrMissing(string id) => Recipes.GetValueOrDefault(id, Missing);
    }
}

namespace Shared.Data.DataModels
{
    public sealed class BuildingData
    {
        public string Id { get; set; }
        public string BuildingTypeId { get; set; }
        public string IconId { get; set; }
        public string ExteriorMap { get; set; }
        public string InteriorMap { get; set; }
        public List<Shared.Models.Buildings.CitizenSlotData> CitizenSlots { get; } = new();
        public float MaxBuildingAppeal { get; set; }
    }

    [Flags]
    public enum UiJobControls
    {
        Priority = 1,
        WorkingMode = 2
    }

    public sealed class JobData
    {
        public string Id { get; set; }
        public StringId MName { get; set; }
        public StringId FName { get; set; }
        public UiJobControls UiJobControlFlags { get; set; }
        public int[] MaxLevelUpgradeSteps { get; set; }
        public string AssociatedGodId { get; set; }
        public float WorshipPerLevel { get; set; }
        public bool PartOfCitizenGeneration { get; set; }
        public string Icon { get; set; }
    }

    public enum WorkOrderType
    {
        Craft
    }

    public sealed class WorkOutputModel
    {
        public string CraftedId { get; set; }
        public WorkOrderType Type { get; set; }
        public int Amount { get; set; }
    }

    public sealed class WorkRecipeModel
    {
        public string Id { get; set; }
        public float RequiredProgress { get; set; }
        public float Experience { get; set; }
        public bool DefaultRepeatableSelected { get; set; }
        public WorkOutputModel Output { get; set; }
        public int LevelRequirement { get; set; }
    }
}

namespace Shared.Data.PackedModels
{
    public sealed class ConstructionMaterialsAggregate
    {
        public Dictionary<string, int> MaterialAmounts { get; set; } = new();
    }
}

namespace Shared.Models.Buildings
{
    public sealed class CitizenSlotData(string jobId, Vector3 position)
    {
        public string JobId { get; } = jobId;
        public Vector3 Position { get; } = position;
    }
}

namespace Shared.Models.Construction
{
    public enum ConstructionType
    {
        Building
    }

    public enum ConstructionUiCategory
    {
        None
    }

    public sealed class ConstructionTileArea
    {
        public Rectangle TileBounds { get; set; }
        public ConstructionSpaceInfo.PlacementRequirements Requirements { get; set; }
    }

    public sealed class ConstructionSpaceInfo
    {
        [Flags]
        public enum PlacementRequirements
        {
            CitizenSpawn = 1,
            Dirt = 2
        }

        public enum PlacementStyle
        {
            Full
        }

        public ConstructionTileArea[] Areas { get; set; }
        public PlacementStyle PlacingStyle { get; set; }
    }

    public sealed class ConstructionModel
    {
        public string Id { get; set; }
        public StringId Name { get; set; }
        public float RequiredConstructionProgress { get; set; }
        public ConstructionMaterialsAggregate ConstructionMaterialsRequirement { get; set; }
        public string IconId { get; set; }
        public int UpgradeLevel { get; set; }
        public string UpgradeForId { get; set; }
        public ConstructionSpaceInfo ConstructionSpaceInfo { get; set; }
        public ConstructionType Type { get; set; }
        public string SpawnedId { get; set; }
        public ConstructionUiCategory ConstructionUiCategory { get; set; }
    }
}
