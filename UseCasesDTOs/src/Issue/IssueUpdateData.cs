/*
 * Issue update payload: the inherited description plus the id to change.
 */
namespace UseCasesDTOs.Issue;
public class IssueUpdateData : IssueCreateData
{
    public int Id { get; set; }
}
