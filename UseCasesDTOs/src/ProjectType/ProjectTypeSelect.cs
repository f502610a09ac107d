/*
 * Single-record view that has exactly the advanced item's properties and adds none.
 */
namespace UseCasesDTOs.ProjectType;

public class ProjectTypeSelect : ProjectTypeAdvancedItem
{
}
