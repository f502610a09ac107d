/*
 * Shared document fields: file name and path, the document type as an id, and optional comments.
 */
namespace UseCasesDTOs.EmployeeDocument;
public class EmployeeDocumentCommonEditableData
{
    public string FileName { get; set; } = null!;
    public string FilePath { get; set; } = null!;
    public int DocumentTypeId { get; set; }
    public string? Comments { get; set; }
}
