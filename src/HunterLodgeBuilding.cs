/*
 * Defines the lodge as a building type with three upgrade levels, each pairing a BuildingData with
 * the ConstructionModel that spawns it. The level 2 and level 3 constructions name the previous
 * level's building through UpgradeForId. Cost, build progress and appeal rise with each level. The
 * type's OnLoaded hook runs the queue clean-up in HunterLodgeWorkRecipe.Load. Display names come
 * from the localizer at registration and from the construction keys that I18n.ApplyGameStrings
 * fills.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RomesteadContentFramework.Api;
using Shared.Data.DataModels;
using Shared.Data.PackedModels;
using Shared.Models.Buildings;
using Shared.Models.Construction;
using Shared.Text;

namespace HunterLodge;

internal static class HunterLodgeBuilding
{
    /// <summary>
    /// Registers the type before the levels whose BuildingTypeId points at it, and each level
    /// before the one whose UpgradeForId names it.
    /// </summary>
    public static void Register()
    {
        RegisterBehavior();
        RegisterLevel1();
        RegisterLevel2();
        RegisterLevel3();
    }

    private static void RegisterBehavior()
    {
        RomesteadContent.Buildings.RegisterStandardType(
            HunterLodgeIds.BuildingType,
            I18n.L.Text("content.building_type"),
            behavior =>
            {
                behavior.UseWorkerJobs(0.5f, -0.5f);
                // Each time a lodge loads, its hunter work queues are checked against that level's
                // job cap and the recipes' progress values.
                behavior.OnLoaded = HunterLodgeWorkRecipe.Load;
            });
    }

    private static void RegisterLevel1()
    {
        // Level 1 has one hunter slot at a fixed interior position and an appeal cap of 6. The
        // interior map is shared by all three levels.
        RomesteadContent.Buildings.RegisterBuilding(new BuildingData
        {
            Id = HunterLodgeIds.BuildingLevel1,
            BuildingTypeId = HunterLodgeIds.BuildingType,
            IconId = HunterLodgeIcon.ConstructionIcon,
            ExteriorMap = HunterLodgeIds.ExteriorMapLevel1,
            InteriorMap = HunterLodgeIds.InteriorMap,
            CitizenSlots =
            {
                new CitizenSlotData(HunterLodgeIds.HunterJob, new Vector3(52f, 105f, 0f))
            },
            MaxBuildingAppeal = 6f
        });
        RomesteadContent.Buildings.RegisterConstruction(new ConstructionModel
        {
            Id = HunterLodgeIds.ConstructionLevel1,
            Name = (StringId)$"{HunterLodgeIds.ConstructionLevel1}*construction:name",
            RequiredConstructionProgress = 120f,
            ConstructionMaterialsRequirement = new ConstructionMaterialsAggregate
            {
                MaterialAmounts = new Dictionary<string, int>
                {
                    ["resource:lumber"] = 6,
                    ["resource:stone"] = 2
                }
            },
            IconId = HunterLodgeIcon.ConstructionIcon,
            UpgradeLevel = 0,
            ConstructionSpaceInfo = CreateConstructionSpace(),
            Type = ConstructionType.Building,
            SpawnedId = HunterLodgeIds.BuildingLevel1,
            ConstructionUiCategory = default
        }, options =>
        {
            options.Name = I18n.L.Text("content.construction.1");
            options.Description = I18n.L.Text("content.construction.1.description");
            // All three levels set UnlockedByDefault, so none of them waits on an unlock.
            options.UnlockedByDefault = true;
        });
    }

    private static void RegisterLevel2()
    {
        // Level 2 keeps the same slot and interior, uses its own exterior map and raises the
        // appeal cap to 10.
        RomesteadContent.Buildings.RegisterBuilding(new BuildingData
        {
            Id = HunterLodgeIds.BuildingLevel2,
            BuildingTypeId = HunterLodgeIds.BuildingType,
            IconId = HunterLodgeIcon.ConstructionIcon,
            ExteriorMap = HunterLodgeIds.ExteriorMapLevel2,
            InteriorMap = HunterLodgeIds.InteriorMap,
            CitizenSlots =
            {
                new CitizenSlotData(HunterLodgeIds.HunterJob, new Vector3(52f, 105f, 0f))
            },
            MaxBuildingAppeal = 10f
        });
        RomesteadContent.Buildings.RegisterConstruction(new ConstructionModel
        {
            Id = HunterLodgeIds.ConstructionLevel2,
            Name = (StringId)$"{HunterLodgeIds.ConstructionLevel2}*construction:name",
            RequiredConstructionProgress = 150f,
            ConstructionMaterialsRequirement = new ConstructionMaterialsAggregate
            {
                MaterialAmounts = new Dictionary<string, int>
                {
                    ["resource:lumber"] = 6,
                    ["resource:stone"] = 6,
                    ["resource:clay"] = 4,
                    ["resource:brick"] = 8
                }
            },
            IconId = HunterLodgeIcon.ConstructionIcon,
            UpgradeLevel = 1,
            UpgradeForId = HunterLodgeIds.BuildingLevel1,
            ConstructionSpaceInfo = CreateConstructionSpace(),
            Type = ConstructionType.Building,
            SpawnedId = HunterLodgeIds.BuildingLevel2,
            ConstructionUiCategory = default
        }, options =>
        {
            options.Name = I18n.L.Text("content.construction.2");
            options.Description = I18n.L.Text("content.construction.2.description");
            options.UnlockedByDefault = true;
        });
    }

    private static void RegisterLevel3()
    {
        // Level 3 raises the appeal cap to 14 and keeps the same single hunter slot.
        RomesteadContent.Buildings.RegisterBuilding(new BuildingData
        {
            Id = HunterLodgeIds.BuildingLevel3,
            BuildingTypeId = HunterLodgeIds.BuildingType,
            IconId = HunterLodgeIcon.ConstructionIcon,
            ExteriorMap = HunterLodgeIds.ExteriorMapLevel3,
            InteriorMap = HunterLodgeIds.InteriorMap,
            CitizenSlots =
            {
                new CitizenSlotData(HunterLodgeIds.HunterJob, new Vector3(52f, 105f, 0f))
            },
            MaxBuildingAppeal = 14f
        });
        RomesteadContent.Buildings.RegisterConstruction(new ConstructionModel
        {
            Id = HunterLodgeIds.ConstructionLevel3,
            Name = (StringId)$"{HunterLodgeIds.ConstructionLevel3}*construction:name",
            RequiredConstructionProgress = 180f,
            ConstructionMaterialsRequirement = new ConstructionMaterialsAggregate
            {
                MaterialAmounts = new Dictionary<string, int>
                {
                    ["resource:lumber"] = 8,
                    ["resource:stone"] = 8,
                    ["resource:brick"] = 10,
                    ["resource:concrete"] = 8
                }
            },
            IconId = HunterLodgeIcon.ConstructionIcon,
            UpgradeLevel = 2,
            UpgradeForId = HunterLodgeIds.BuildingLevel2,
            ConstructionSpaceInfo = CreateConstructionSpace(),
            Type = ConstructionType.Building,
            SpawnedId = HunterLodgeIds.BuildingLevel3,
            ConstructionUiCategory = default
        }, options =>
        {
            options.Name = I18n.L.Text("content.construction.3");
            options.Description = I18n.L.Text("content.construction.3.description");
            options.UnlockedByDefault = true;
        });
    }

    /// <summary>
    /// Placement footprint used by every level: one 8×8 tile area at the origin, carrying both the
    /// CitizenSpawn and Dirt requirement flags, placed with the Full style.
    /// </summary>
    private static ConstructionSpaceInfo CreateConstructionSpace()
        => new()
        {
            Areas =
            [
                new ConstructionTileArea
                {
                    TileBounds = new Rectangle(0, 0, 8, 8),
                    Requirements = ConstructionSpaceInfo.PlacementRequirements.CitizenSpawn |
                                   ConstructionSpaceInfo.PlacementRequirements.Dirt
                }
            ],
            PlacingStyle = ConstructionSpaceInfo.PlacementStyle.Full
        };
}
