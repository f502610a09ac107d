/*
 * Reuses the region detail shape (id, status and descriptions) as a list row.
 */
namespace UseCasesDTOs.Region
{
    public class RegionAdvancedListItem : RegionSelectData
    {
    }
}
