/*
 * Defines four tiers of a hunting recipe that turns work into small meat, and cleans up hunter
 * work queues when a lodge loads. Tier n needs job level 1, 4, 7 or 10 and yields n pieces. Load
 * caps the usable level by the building's level and by the worker's own level, drops queued orders
 * above that cap, and rescales progress on orders whose required progress no longer matches the
 * recipe.
 */
using System;
using CandideServer;
using CandideServer.Models;
using CandideServer.Models.Citizen;
using CandideServer.Models.WorkOrders;
using CandideServer.SimulationModels;
using RomesteadContentFramework.Api;
using Shared.Data;
using Shared.Data.DataModels;

namespace HunterLodge;

internal static class HunterLodgeWorkRecipe
{
    public static void Register()
    {
        // The arguments are id, tier, required job level and output amount.
        Register(HunterLodgeIds.MeatWorkRecipeLevel1, 1, 1, 1);
        Register(HunterLodgeIds.MeatWorkRecipeLevel2, 2, 4, 2);
        Register(HunterLodgeIds.MeatWorkRecipeLevel3, 3, 7, 3);
        Register(HunterLodgeIds.MeatWorkRecipeLevel4, 4, 10, 4);
    }

    public static void Load(RomesteadContent.StandardBuildingContext context)
    {
        // Building cap example: with MaxLevelUpgradeSteps [4, 7, 10], index 0 gives 4, so only
        // tiers 1 and 2 (levels 1 and 4) are kept.
        var maxJobLevel = JobDataBase.GetJobOrMissing(HunterLodgeIds.HunterJob).MaxLevelUpgradeSteps[context.UpgradeLevel];
        for (var slotIndex = 0; slotIndex < context.Instance.CitizenSlots.Count; slotIndex++)
        {
            // Skips slots that don't resolve, that have no job, or whose job is not the hunter.
            if (!ServerGameState.TryGetCitizenSlot(context.Instance.CitizenSlots[slotIndex], out var slotSim) ||
                !slotSim.Model.AssociatedJobId.HasValue ||
                !ServerGameState.TryGetJob(slotSim.Model.AssociatedJobId.Value, out var jobSim) ||
                jobSim.BaseId != HunterLodgeIds.HunterJob)
            {
                continue;
            }

            var jobLevel = maxJobLevel;
            if (jobSim.CitizenId.HasValue && ServerGameState.TryGetCitizen(jobSim.CitizenId.Value, out CitizenModel citizen))
            {
                // The effective level is the lower of the building cap and the citizen's level.
                // For example, cap 7 and a level-5 hunter give 5, which keeps tiers 1 and 2. An
                // empty slot keeps the cap.
                jobLevel = Math.Min(jobLevel, citizen.GetCurrentJobLevel());
            }

            // Walks backwards so that removing an order here leaves the indices still to visit
            // unchanged.
            for (var workIndex = jobSim.WorkQueue.Count - 1; workIndex >= 0; --workIndex)
            {
                if (jobSim.WorkQueue[workIndex] is not { } workOrder ||
                    (workOrder.RecipeId != HunterLodgeIds.MeatWorkRecipeLevel1 &&
                     workOrder.RecipeId != HunterLodgeIds.MeatWorkRecipeLevel2 &&
                     workOrder.RecipeId != HunterLodgeIds.MeatWorkRecipeLevel3 &&
                     workOrder.RecipeId != HunterLodgeIds.MeatWorkRecipeLevel4))
                {
                    continue;
                }

                var recipe = WorkRecipeDataBase.GetRecipeOrMissing(workOrder.RecipeId);
                if (recipe.LevelRequirement > jobLevel)
                {
                    jobSim.RemoveWorkOrder(workOrder.Id);
                    continue;
                }

                if (workOrder.RequiredProgress != recipe.RequiredProgress)
                {
                    // Keeps the fraction done: 60 of 120 becomes 120 of 240.
                    workOrder.CurrentProgress = workOrder.CurrentProgress / workOrder.RequiredProgress * recipe.RequiredProgress;
                    workOrder.RequiredProgress = recipe.RequiredProgress;
                }
            }
        }
    }

    private static void Register(string id, int tier, int level, int amount)
    {
        RomesteadContent.WorkRecipes.Register(new WorkRecipeModel
        {
            Id = id,
            RequiredProgress = 240f,
            Experience = 5f,
            DefaultRepeatableSelected = true,
            Output = new WorkOutputModel
            {
                CraftedId = "material:meat_small",
                Type = WorkOrderType.Craft,
                Amount = amount
            }
        }, options =>
        {
            options.Name = I18n.L.Text($"content.recipe.{tier}");
            options.Description = I18n.L.Text("content.recipe.description", amount);
            options.LevelRequirement = level;
            options.AddToJobGroup(HunterLodgeIds.HunterJob, level);
        });
    }
}
