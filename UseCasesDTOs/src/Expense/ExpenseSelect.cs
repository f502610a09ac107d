/*
 * Adds the global expense as an int next to the inherited name.
 */
namespace UseCasesDTOs.Expense;

public class ExpenseSelect : ExpenseAdvancedListItem
{
    public int GlobalExpense { get; set; }
}
