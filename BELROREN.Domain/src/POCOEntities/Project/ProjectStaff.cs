/*
 * Assigns one employee to one project, with position, work modality, a date range and working and
 * client-cost percentages. Both navigations are left out of JSON.
 */
namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectStaff
{
    public long Id { get; set; }
    [System.Text.Json.Serialization.JsonIgnore]
    public Project? Project { get; set; }
    public int ProjectId { get; set; }
    [System.Text.Json.Serialization.JsonIgnore]
    public HumanResources.Employee? Employee { get; set; }
    public int EmployeeId { get; set; }
    public Enums.ProjectPositionEnum Position { get; set; }
    public Enums.WorkModalityEnum ProjectWorkModality { get; set; }
    /// <summary>
    /// Both dates are required values, and nothing here checks that FromDate comes before ToDate.
    /// </summary>
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public decimal WorkingPct { get; set; }
    public decimal ClientCostPct { get; set; }         
}
