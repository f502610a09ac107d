/*
 * Issue row: description, name of the user who registered it, timestamp as preformatted text, and
 * a solved flag.
 */
namespace UseCasesDTOs.Issue;
public class IssueAdvancedListItem
{
    public int Id { get; set; }
    public string Description { get; set; } = null!;
    public string RegisteredBy { get; set; } = null!;
    public string DateTime { get; set; } = null!;
    public bool Solved { get; set; }
}
