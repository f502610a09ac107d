/*
 * Single-record view that has exactly the advanced item's properties and adds none.
 */
namespace UseCasesDTOs.ProjectAssignment;

public class ProjectAssignmentSelect : ProjectAssignmentAdvancedItem
{
}
