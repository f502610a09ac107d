/*
 * List row for a client business, adding RFC, type and industry as display text, comments, and
 * status as text plus byte id.
 */
namespace UseCasesDTOs.ClientBusiness
{
    public class ClientBusinessAdvancedListItem : ClientBusinessSimpleListItem
    {
        public string? RFC { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
        public string? ClientType { get; set; }
        public string? ClientIndustry { get; set; }
        public string? Comments { get; set; }
    }
}
