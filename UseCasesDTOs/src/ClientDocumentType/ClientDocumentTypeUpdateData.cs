/*
 * Update payload pairing the editable document type fields with the Id.
 */
namespace UseCasesDTOs.ClientDocumentType
{
    public class ClientDocumentTypeUpdateData : ClientDocumentTypeCommonData
    {
        public int Id { get; set; }
    }
}
