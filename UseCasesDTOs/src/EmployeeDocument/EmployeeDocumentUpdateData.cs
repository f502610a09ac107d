/*
 * Document update payload: the common fields plus the id of the document to change.
 */
namespace UseCasesDTOs.EmployeeDocument;
public class EmployeeDocumentUpdateData : EmployeeDocumentCommonEditableData
{
    public int Id { get; set; }
}
