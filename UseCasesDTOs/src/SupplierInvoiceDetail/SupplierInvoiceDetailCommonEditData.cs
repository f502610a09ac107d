/*
 * Shared invoice line fields; SupplierPaymentId and OrderId are optional, and ClientInvoiceList
 * starts as an empty list, so adding entries needs no null check.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetailCommonEditData
{
    public string Description { get; set; } = null!;
    public int ProjectId { get; set; }
    public int ExpenseId { get; set; }
    public int? SupplierPaymentId { get; set; }
    public decimal Amount { get; set; }
    public int? OrderId { get; set; }
    public List<SupplierInvoiceDetail_ClientInvoiceEditData> ClientInvoiceList { get; set; } = new();
}
