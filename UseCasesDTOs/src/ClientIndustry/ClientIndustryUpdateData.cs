/*
 * Update payload: industry description plus the Id of the row.
 */
namespace UseCasesDTOs.ClientIndustry
{
    public class ClientIndustryUpdateData : ClientIndustryCommonData
    {
        public int Id { get; set; }
    }
}
