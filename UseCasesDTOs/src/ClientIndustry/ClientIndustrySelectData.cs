/*
 * Industry as read back: description plus id, status text and its byte id.
 */
namespace UseCasesDTOs.ClientIndustry
{
    public class ClientIndustrySelectData : ClientIndustryCommonData
    {
        public int Id { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
