/*
 * Detail view of one expense entry: the create fields plus the Id and display names.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseDetailSelect : ProjectExpenseCreateData
{
    public int Id { get; set; }
    public string Expense { get; set; }
    public string CurrencyType { get; set; }
}
