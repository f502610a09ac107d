/*
 * File attached to a client legal document: its stored name, path and comments.
 */
namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ClientLegalDocumentFileDto
{
    public int Id { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string Comments { get; set; }
}
