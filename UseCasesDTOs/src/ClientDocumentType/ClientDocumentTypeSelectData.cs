/*
 * Select view of a document type: common fields plus id, and status as text and byte.
 */
namespace UseCasesDTOs.ClientDocumentType
{
    public class ClientDocumentTypeSelectData : ClientDocumentTypeCommonData
    {
        public int Id { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
