/*
 * One expense's list row extended with its global expense id, status and dated entries.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseSelect : ProjectExpenseAdvancedListItem
{
    public int GlobalExpenseId { get; set; }
    public string Status { get; set; }
    public List<ProjectExpenseDetailAdvancedListItem> ExpenseDetails { get; set; } = new List<ProjectExpenseDetailAdvancedListItem>();
}
