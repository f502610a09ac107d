/*
 * Document creation payload: the common fields plus the owning employee's id.
 */
namespace UseCasesDTOs.EmployeeDocument;
public class EmployeeDocumentCreateData : EmployeeDocumentCommonEditableData
{
    public int EmployeeId { get; set; }
}
