/*
 * Puts a level 2 lodge with three slots into the server's static tables and runs the building load
 * on it. That load calls the lodge type's OnLoaded with the upgrade level of the construction that
 * spawns the building. The assertions pin down what must happen to each slot's queue: hunting
 * orders above the cap are dropped, the kept ones are rescaled, and orders of another job stay as
 * they were.
 */
using System.Linq;
using CandideServer;
using CandideServer.Models;
using CandideServer.Models.Citizen;
using CandideServer.Models.WorkOrders;
using CandideServer.SimulationModels;
using RomesteadContentFramework.Api;
using Xunit;

namespace HunterLodge.Tests;

public class LodgeLoadTests
{
    /// <summary>
    /// Uses one id for the slot, its job and its citizen, taken as the slot count plus one, so each
    /// call gets a new id while slots are only added. A null level leaves the job without a
    /// citizen. Each order starts at 120 of 200 progress and takes its queue index as id.
    /// </summary>
    private static JobSim AddSlot(BuildingModel lodge, string jobId, int? citizenLevel, params string[] recipeIds)
    {
        var id = ServerGameState.CitizenSlots.Count + 1;
        var job = new JobSim { BaseId = jobId };
        if (citizenLevel.HasValue)
        {
            ServerGameState.Citizens[id] = new CitizenModel { CurrentJobLevel = citizenLevel.Value };
            job.CitizenId = id;
        }

        foreach (var recipeId in recipeIds)
        {
            job.WorkQueue.Add(new WorkOrderModel
            {
                Id = job.WorkQueue.Count, RecipeId = recipeId, CurrentProgress = 120f, RequiredProgress = 200f
            });
        }

        ServerGameState.Jobs[id] = job;
        // The building lists only slot ids, and the slot model's AssociatedJobId is what ties each
        // slot to its job entry.
        ServerGameState.CitizenSlots[id] = new CitizenSlotSim { Model = { AssociatedJobId = id } };
        lodge.CitizenSlots.Add(id);
        return job;
    }

    [Fact]
    public void LoadingALodgeDropsOrdersAboveTheCapsAndRescalesTheRest()
    {
        LoadTests.LoadPlugin();
        string[] hunting =
        [
            HunterLodgeIds.MeatWorkRecipeLevel1, HunterLodgeIds.MeatWorkRecipeLevel2,
            HunterLodgeIds.MeatWorkRecipeLevel3, HunterLodgeIds.MeatWorkRecipeLevel4
        ];
        // Level 2 caps at job level 7; a level 5 hunter lowers that to 5.
        var lodge = new BuildingModel { BaseId = HunterLodgeIds.BuildingLevel2 };
        // The tanning order is not a lodge recipe, so it must come through untouched among the
        // hunting orders.
        var hunter = AddSlot(lodge, HunterLodgeIds.HunterJob, 5, [.. hunting, "game:work_recipe:tan_leather"]);
        var vacant = AddSlot(lodge, HunterLodgeIds.HunterJob, null, hunting);
        var other = AddSlot(lodge, "game:job:leatherworker", 1, hunting);

        RomesteadContent.Buildings.Load(lodge);

        Assert.Equal([HunterLodgeIds.MeatWorkRecipeLevel1, HunterLodgeIds.MeatWorkRecipeLevel2, "game:work_recipe:tan_leather"],
            hunter.WorkQueue.Select(order => order.RecipeId));
        // Kept hunting orders go from 120 of 200 to 144 of 240, both scaled by 1.2, so the done
        // fraction stays at 0.6. The tanning order stays at 120 of 200.
        Assert.Equal([144f, 144f, 120f], hunter.WorkQueue.Select(order => order.CurrentProgress));
        Assert.Equal([240f, 240f, 200f], hunter.WorkQueue.Select(order => order.RequiredProgress));
        // With no citizen, only the building's cap of 7 applies, so only the level 10 recipe is
        // dropped.
        Assert.Equal(hunting[..3], vacant.WorkQueue.Select(order => order.RecipeId));
        // A slot of another job keeps all four hunting orders at their original 200.
        Assert.Equal(4, other.WorkQueue.Count(order => order.RequiredProgress == 200f));
    }
}
