/*
 * Issue creation payload holding only the description; the update model extends it.
 */
namespace UseCasesDTOs.Issue;
public class IssueCreateData
{
    public string Description { get; set; } = null!;
}
