/*
 * Project type catalog entry with its project count and status text.
 */
namespace UseCasesDTOs.ProjectType;

public class ProjectTypeAdvancedItem : ProjectTypeSimpleItem
{
    public int ProjectCount { get; set; }
    public string Status { get; set; }
}
