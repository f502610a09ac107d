/*
 * Input for one expense entry, with amounts in the currency set by CurrencyTypeId, which is 1
 * unless the caller sets it.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseCreateData
{
    public int ExpenseId { get; set; }
    public decimal ClientCost { get; set; }
    public decimal EstimatedSupplierPayment { get; set; }
    public decimal RealSupplierPayment { get; set; }
    public string Notes { get; set; }
    public int CurrencyTypeId { get; set; } = 1;
    public byte ExpenseTypeId { get; set; }
    public DateTime RegisterDate { get; set; }
}
