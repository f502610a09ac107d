/*
 * Extends the common generic catalog entry with the region's short description.
 */
namespace UseCasesDTOs.Region
{
    public class RegionSimpleListItem : _Common.GenericCatalog
    {
        public string ShortDescription { get; set; }
    }
}
