/*
 * Business unit row: id and description, with the admin employee and leader as display names.
 */
namespace UseCasesDTOs.TelnelorBusinessUnit;
public class TelnelorBusinessUnitAdvancedListItem
{
    public int Id { get; set; }
    public string Description { get; set; } = null!;
    public string EmployeeAdmin { get; set; } = null!;
    public string Leader { get; set; } = null!;
}
