/*
 * Pending man-hours entry: employee full name, project, approver name and decimal hours.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursPending
{
    public int Id { get; set; }
    public string FullName { get; set; } = null!;
    public string Project { get; set; } = null!;
    public string Approver { get; set; } = null!;
    public decimal Hours { get; set; }
}
