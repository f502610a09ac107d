/*
 * Employee document row: file name and path, document type name, and comments. Comments is
 * nullable and starts as null.
 */
namespace UseCasesDTOs.EmployeeDocument;
public class EmployeeDocumentAdvancedListItem
{
    public int Id { get; set; }
    public string FileName { get; set; } = null!;
    public string FilePath { get; set; } = null!;
    public string DocumentType { get; set; } = null!;
    public string? Comments { get; set; } = null!;
}
