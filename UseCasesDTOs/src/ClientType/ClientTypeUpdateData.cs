/*
 * Update payload: client type description plus the row Id.
 */
namespace UseCasesDTOs.ClientType
{
    public class ClientTypeUpdateData : ClientTypeCommonData
    {
        public int Id { get; set; }
    }
}
