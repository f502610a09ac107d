/*
 * Specializes Issue so that it is tied to one project through ProjectId.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectIssue : Issue
{
    public int ProjectId { get; set; }
    [JsonIgnore] public Project? Project { get; set; }
}
