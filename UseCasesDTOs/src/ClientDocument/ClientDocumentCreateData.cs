/*
 * Create payload adding the ClientBusinessId the new document attaches to.
 */
namespace UseCasesDTOs.ClientDocument
{
    public class ClientDocumentCreateData : ClientDocumentCommonEditableData
    {
        public int ClientBusinessId { get; set; }
    }
}
