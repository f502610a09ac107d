/*
 * Pairs the editable descriptions with the Id of the region being updated.
 */
namespace UseCasesDTOs.Region
{
    public class RegionUpdateData : RegionCommonData
    {
        public int Id { get; set; }
    }
}
