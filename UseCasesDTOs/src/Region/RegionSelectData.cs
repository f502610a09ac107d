/*
 * Adds the region's id, status text and numeric status id to its descriptions.
 */
namespace UseCasesDTOs.Region
{
    public class RegionSelectData : RegionCommonData
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
    }
}
