/*
 * Create payload: the editable business fields plus the ClientId it belongs to.
 */
namespace UseCasesDTOs.ClientBusiness
{
    public class ClientBusinessCreateData : ClientBusinessCommonEditableData
    {
        public int ClientId { get; set; }
    }
}
