/*
 * Read model of one document: the common fields plus its id and document type name.
 */
namespace UseCasesDTOs.EmployeeDocument;
public class EmployeeDocumentSelect : EmployeeDocumentCommonEditableData
{
    public int Id { get; set; }
    public string DocumentType { get; set; } = null!;
}
