/*
 * Expense row built on GenericCatalog, adding a supplier-expense flag, the global expense name and
 * status text.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Expense;

public class ExpenseAdvancedListItem : GenericCatalog
{
    public bool IsSupplierExpense { get; set; }
    public string GlobalExpenseName { get; set; } = null!;
    public string Status { get; set; } = null!;
}
