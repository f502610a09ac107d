/*
 * Fields editable on a client business, shared by the create payload; type and industry are
 * referenced by integer id, the address through the shared Address type.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.ClientBusiness
{
    public class ClientBusinessCommonEditableData
    {
        public string? Name { get; set; }
        public string? RFC { get; set; }
        public Address? Address { get; set; }
        public string? Description { get; set; }
        public int ClientTypeId { get; set; }
        public int ClientIndustryId { get; set; }
    }
}
