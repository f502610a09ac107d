/*
 * Adds the byte codes for status and availability behind the inherited text fields.
 */
namespace UseCasesDTOs.EmployeeDocumentType;
public class EmployeeDocumentTypeSelect: EmployeeDocumentTypeAdvancedListItem
{
    public byte StatusId { get; set; }
    public byte AvailableInId { get; set; }
}
