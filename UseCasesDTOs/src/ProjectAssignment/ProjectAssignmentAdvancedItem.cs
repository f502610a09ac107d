/*
 * Assignment catalog entry with a Status text added for advanced listings.
 */
namespace UseCasesDTOs.ProjectAssignment;

public class ProjectAssignmentAdvancedItem : ProjectAssignmentSimpleItem
{
    public string Status { get; set; }
}
