/*
 * Registers the hunter job that fills each lodge's citizen slot, using the name keys that
 * I18n.ApplyGameStrings fills and the icon id chosen by HunterLodgeIcon.
 */
using RomesteadContentFramework.Api;
using Shared.Data.DataModels;
using Shared.Text;

namespace HunterLodge;

internal static class HunterLodgeJob
{
    public static void Register()
    {
        RomesteadContent.Jobs.Register(new JobData
        {
            Id = HunterLodgeIds.HunterJob,
            MName = (StringId)$"{HunterLodgeIds.HunterJob}*job:name",
            FName = (StringId)$"{HunterLodgeIds.HunterJob}*job:name:feminine",
            UiJobControlFlags = UiJobControls.Priority | UiJobControls.WorkingMode,
            MaxLevelUpgradeSteps = [4, 7, 10],
            AssociatedGodId = "diana",
            WorshipPerLevel = 10,
            PartOfCitizenGeneration = false,
            Icon = HunterLodgeIcon.ConstructionIcon
        }, I18n.L.Text("content.job"), I18n.L.Text("content.job"));
    }
}
