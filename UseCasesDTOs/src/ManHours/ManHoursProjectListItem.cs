/*
 * Man-hours entry for one project: project name, sub-director, pending balance, hours, comments,
 * and status as both text and a byte code. ManHoursListItem extends it.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursProjectListItem
{
    public int Id { get; set; }
    public string ProjectName { get; set; } = null!;
    public string SubDirector { get; set; } = null!;
    public decimal PendingBalance { get; set; }
    public decimal Hours { get; set; }
    public string Comments { get; set; } = null!;
    public string Status { get; set; } = null!;
    public byte StatusId { get; set; }
}
