/*
 * Expense list for a project together with its pending amount as text.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseForListDto
{
    public string PendingAmount { get; set; }
    public List<ProjectExpenseAdvancedListItem> Expenses { get; set; } = new List<ProjectExpenseAdvancedListItem>();
}
