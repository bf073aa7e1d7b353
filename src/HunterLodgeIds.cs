/*
 * String ids for every piece of content the mod registers, shared by the registration, map and
 * localization code. Localization keys append suffixes such as "*job:name" to these ids.
 */
namespace HunterLodge;

internal static class HunterLodgeIds
{
    public const string Icon = "hunterlodge:icon:hunter_lodge";

    public const string BuildingType = "hunterlodge:building_type:hunter_lodge";

    public const string HunterJob = "hunterlodge:job:hunter";

    public const string MeatWorkRecipeLevel1 = "hunterlodge:work_recipe:hunt_small_game";
    /// <summary>
    /// The level 1 recipe id has no numeric suffix, while levels 2 to 4 end in :2 to :4. Load
    /// matches all four by exact string.
    /// </summary>
    public const string MeatWorkRecipeLevel2 = "hunterlodge:work_recipe:hunt_small_game:2";
    public const string MeatWorkRecipeLevel3 = "hunterlodge:work_recipe:hunt_small_game:3";
    public const string MeatWorkRecipeLevel4 = "hunterlodge:work_recipe:hunt_small_game:4";

    /// <summary>
    /// Building and construction ids count from :0, matching UpgradeLevel 0 to 2, while exterior
    /// map ids count from /1.
    /// </summary>
    public const string BuildingLevel1 = "hunterlodge:building:hunter_lodge:0";
    public const string BuildingLevel2 = "hunterlodge:building:hunter_lodge:1";
    public const string BuildingLevel3 = "hunterlodge:building:hunter_lodge:2";

    public const string ConstructionLevel1 = "hunterlodge:construction:hunter_lodge:0";
    public const string ConstructionLevel2 = "hunterlodge:construction:hunter_lodge:1";
    public const string ConstructionLevel3 = "hunterlodge:construction:hunter_lodge:2";

    public const string ExteriorMapLevel1 = "hunterlodge:maps/hunter_lodge/exterior/1";
    public const string ExteriorMapLevel2 = "hunterlodge:maps/hunter_lodge/exterior/2";
    public const string ExteriorMapLevel3 = "hunterlodge:maps/hunter_lodge/exterior/3";

    public const string InteriorMap = "hunterlodge:maps/hunter_lodge/interior";
}
