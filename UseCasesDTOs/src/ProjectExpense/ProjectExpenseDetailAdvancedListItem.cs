/*
 * One dated entry of an expense. Its amounts are in the entry's own currency with USD equivalents,
 * and the fee is given in both.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseDetailAdvancedListItem
{
    public int Id { get; set; }
    public DateTime RegisterDate { get; set; }
    public decimal ClientCost { get; set; }
    public decimal EstimatedSupplierPayment { get; set; }
    public decimal RealSupplierPayment { get; set; }
    public string CurrencyType { get; set; }
    public string Notes { get; set; }
    public byte ExpenseTypeId { get; set; }
    public decimal ClientCostUsd { get; set; }
    public decimal EstimatedUsd { get; set; }
    public decimal RealUsd { get; set; }
    public decimal Fee { get; set; }
    public decimal FeeUsd { get; set; }
}
