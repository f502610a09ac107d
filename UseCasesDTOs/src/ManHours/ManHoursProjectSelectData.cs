/*
 * Read model for one project man-hours entry, built on the common edit fields. It adds the id and
 * the employee business unit id, the project and sub-director names, the pending balance, the
 * registration date as text, and the status.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursProjectSelectData : ManHoursCommonEditData
{
    public int Id { get; set; }
    public int EmployeeBusinessUnitId { get; set; }
    public string ProjectName { get; set; } = null!;
    public string SubDirector { get; set; } = null!;
    public decimal PendingBalance { get; set; }
    public string RegisteredDate { get; set; } = null!;
    public byte StatusId { get; set; }
    public string Status { get; set; } = null!;
}
