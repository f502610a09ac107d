/*
 * Detail view of a document: editable fields plus id, type text beside its id, status and notes.
 */
namespace UseCasesDTOs.ClientDocument
{
    public class ClientDocumentSelect : ClientDocumentCommonEditableData
    {
        public int Id { get; set; }
        public string? DocumentType { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
        public string? Notes { get; set; }
    }
}
