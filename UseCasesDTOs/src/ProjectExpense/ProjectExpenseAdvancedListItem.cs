/*
 * List row for one project expense. Client cost, estimated and real supplier payments, and
 * estimated and real fee are each given in both USD and MXN.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseAdvancedListItem
{
    public int Id { get; set; }
    public string Expense { get; set; }
    public string GlobalExpense { get; set; }
    public decimal ClientCostUSD { get; set; }
    public decimal ClientCostMXN { get; set; }
    public decimal EstimatedSupplierPaymentUSD { get; set; }
    public decimal EstimatedSupplierPaymentMXN { get; set; }
    public decimal RealSupplierPaymentUSD { get; set; }
    public decimal RealSupplierPaymentMXN { get; set; }
    public decimal EstimatedFeeUSD { get; set; }
    public decimal EstimatedFeeMXN { get; set; }
    public decimal RealFeeUSD { get; set; }
    public decimal RealFeeMXN { get; set; }
}
