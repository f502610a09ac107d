/*
 * File attached to a supplier legal document: its stored name, path and comments.
 */
namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class SupplierLegalDocumentFileDto
{
    public int Id { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string Comments { get; set; }
}
