/*
 * Flat list row for a client document: file name and path, type and description as text, and
 * status as both display text and a byte id.
 */
namespace UseCasesDTOs.ClientDocument
{
    public class ClientDocumentAdvancedListItem
    {
        public int Id { get; set; }
        public string? FileName { get; set; }
        public string? FilePath { get; set; }
        public string? DocumentType { get; set; }
        public string? Description { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }

}
