/*
 * Client type as read back: description plus id, status text and byte id.
 */
namespace UseCasesDTOs.ClientType
{
    public class ClientTypeSelectData : ClientTypeCommonData
    {
        public int Id { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
