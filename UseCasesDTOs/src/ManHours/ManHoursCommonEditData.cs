/*
 * Hours logged by one employee on one project, shared by the create and edit payloads.
 */
namespace UseCasesDTOs.ManHours;

public class ManHoursCommonEditData
{
    public int EmployeeId { get; set; }
    public int ProjectId { get; set; }
    public decimal Hours { get; set; }
    public string Comments { get; set; }
}
