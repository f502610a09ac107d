/*
 * Editable document fields shared by the create, update and select types; the document type is
 * referenced by integer id.
 */
namespace UseCasesDTOs.ClientDocument
{
    public class ClientDocumentCommonEditableData
    {
        public string? FileName { get; set; }
        public string? FilePath { get; set; }
        public int DocumentTypeId { get; set; }
        public string? Description { get; set; }
    }
}
