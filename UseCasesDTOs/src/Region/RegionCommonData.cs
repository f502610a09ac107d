/*
 * Holds a region's full and short descriptions, which the other region shapes extend.
 */
namespace UseCasesDTOs.Region
{
    public class RegionCommonData
    {
        public string Description { get; set; }
        public string ShortDescription { get; set; }
    }
}
