/*
 * Document type row that extends the catalog entry with availability text, a required flag and
 * status text.
 */
namespace UseCasesDTOs.EmployeeDocumentType;
public class EmployeeDocumentTypeAdvancedListItem : EmployeeDocumentTypeSimpleListItem
{
    public string AvailableIn { get; set; } = null!;
    public bool Required { get; set; }
    public string Status { get; set; } = null!;
}
