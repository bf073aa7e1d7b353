/*
 * Holds the plugin's localizer and copies its translations into the game's string table under the
 * keys that the job, recipes and constructions reference. ApplyGameStrings runs at load and on
 * every language change, overwriting the same keys with text in the current locale.
 */
using RomesteadContentFramework.Api;
using RomesteadLocalizationAPI.Api;

namespace HunterLodge;

internal static class I18n
{
    /// <summary>
    /// Obtained for the plugin GUID. Every Text lookup in the mod goes through this instance.
    /// </summary>
    public static readonly RomesteadLocalizer L =
        RomesteadLocalization.For(PluginInfo.PLUGIN_GUID);

    public static void ApplyGameStrings()
    {
        RomesteadContent.Localization.Register(
            HunterLodgeIds.BuildingType + "*building_type:name", L.Text("content.building_type"));
        RomesteadContent.Localization.Register(
            HunterLodgeIds.HunterJob + "*job:name", L.Text("content.job"));
        RomesteadContent.Localization.Register(
            HunterLodgeIds.HunterJob + "*job:name:feminine", L.Text("content.job"));

        RegisterRecipe(HunterLodgeIds.MeatWorkRecipeLevel1, 1);
        RegisterRecipe(HunterLodgeIds.MeatWorkRecipeLevel2, 2);
        RegisterRecipe(HunterLodgeIds.MeatWorkRecipeLevel3, 3);
        RegisterRecipe(HunterLodgeIds.MeatWorkRecipeLevel4, 4);

        RegisterConstruction(HunterLodgeIds.ConstructionLevel1, "content.construction.1", "content.construction.1.description");
        RegisterConstruction(HunterLodgeIds.ConstructionLevel2, "content.construction.2", "content.construction.2.description");
        RegisterConstruction(HunterLodgeIds.ConstructionLevel3, "content.construction.3", "content.construction.3.description");
    }

    private static void RegisterConstruction(string id, string nameKey, string descriptionKey)
    {
        RomesteadContent.Localization.Register(id + "*construction:name", L.Text(nameKey));
        RomesteadContent.Localization.Register(id + "*construction:description", L.Text(descriptionKey));
    }

    private static void RegisterRecipe(string id, int tier)
    {
        RomesteadContent.Localization.Register(id + "*work_recipe:name", L.Text($"content.recipe.{tier}"));
        RomesteadContent.Localization.Register(id + "*work_recipe:description",
            L.Text("content.recipe.description", tier));
    }
}
