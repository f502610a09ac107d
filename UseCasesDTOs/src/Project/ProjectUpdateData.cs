/*
 * Update payload: the full create payload plus the Id of the project to change.
 */
namespace UseCasesDTOs.Project;

public class ProjectUpdateData : ProjectCreateData
{
    public int Id { get; set; }
}
