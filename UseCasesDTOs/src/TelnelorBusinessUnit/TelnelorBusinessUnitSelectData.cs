/*
 * Business unit read model: the editable ids plus its own id and the admin and leader names.
 */
namespace UseCasesDTOs.TelnelorBusinessUnit;
public class TelnelorBusinessUnitSelectData : TelnelorBusinessUnitCommonEditableData
{
    public int Id { get; set; }
    public string EmployeeAdmin { get; set; } = null!;
    public string Leader { get; set; } = null!;
}
