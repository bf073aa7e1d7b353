// Stand-in for the game's server: the slots, jobs and citizens that the game keeps in play, and the
// building instance that it loads. The host puts a lodge's state in place through the tables.
using System.Collections.Generic;
using CandideServer.Models;
using CandideServer.Models.Citizen;
using CandideServer.Models.WorkOrders;
using CandideServer.SimulationModels;

namespace CandideServer
{
    public static class ServerGameState
    {
        public static readonly Dictionary<int, CitizenSlotSim> CitizenSlots = new();
        public static readonly Dictionary<int, JobSim> Jobs = new();
        public static readonly Dictionary<int, CitizenModel> Citizens = new();

        public static bool TryGetCitizenSlot(int id, out CitizenSlotSim slot) => CitizenSlots.TryGetValue(id, out slot);

        public static bool TryGetJob(int id, out JobSim job) => Jobs.TryGetValue(id, out job);

        public static bool TryGetCitizen(int id, out CitizenModel citizen) => Citizens.TryGetValue(id, out citizen);
    }
}

namespace CandideServer.Models
{
    public sealed class BuildingModel
    {
        public string BaseId { get; set; }
        public List<int> CitizenSlots { get; } = new();
    }

    public sealed class CitizenSlotModel
    {
        public int? AssociatedJobId { get; set; }
    }
}

namespace CandideServer.Models.Citizen
{
    public sealed class CitizenModel
    {
        public int CurrentJobLevel { get; set; }

        public int GetCurrentJobLevel() => CurrentJobLevel;
    }
}

namespace CandideServer.Models.WorkOrders
{
    public sealed class WorkOrderModel
    {
        public int Id { get; set; }
        public string RecipeId { get; set; }
        public float CurrentProgress { get; set; }
        public float RequiredProgress { get; set; }
    }
}

namespace CandideServer.SimulationModels
{
    public sealed class CitizenSlotSim
    {
        public CitizenSlotModel Model { get; } = new();
    }

    public sealed class JobSim
    {
        public string BaseId { get; set; }
        public int? CitizenId { get; set; }
        public List<WorkOrderModel> WorkQueue { get; } = new();

        public void RemoveWorkOrder(int id) => WorkQueue.RemoveAll(order => order.Id == id);
    }
}
