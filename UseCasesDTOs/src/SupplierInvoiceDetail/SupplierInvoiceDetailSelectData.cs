/*
 * Invoice line detail for display: each id comes with a nested summary item, and the linked client
 * invoices come as list rows.
 */
using UseCasesDTOs.Project;
using UseCasesDTOs.ProjectSupplierPayment;
using UseCasesDTOs.SupplierLegalDocument;

namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetailSelectData
{
    public int Id { get; set; }
    public int SupplierInvoiceId { get; set; }
    public string Description { get; set; } = null!;
    public decimal Amount { get; set; }
    public int ExpenseId { get; set; }
    public string Expense { get; set; } = null!;
    public int ProjectId { get; set; }
    /// <summary>
    /// Project is a ProjectBalanceSimpleListItem, not a full project.
    /// </summary>
    public ProjectBalanceSimpleListItem Project { get; set; } = null!;
    public int? SupplierPaymentId { get; set; }
    public ProjectSupplierPaymentSimpleListItem? Payment { get; set; }
    public int? OrderId { get; set; }
    public SupplierLegalDocumentSimpleListItem Order { get; set; } = null!;
    /// <summary>
    /// ClientInvoiceList starts empty rather than null.
    /// </summary>
    public List<SupplierInvoiceDetail_ClientInvoiceListItem> ClientInvoiceList { get; set; } = new();
}
