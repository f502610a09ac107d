/*
 * One link from an invoice line to a client invoice, with an amount.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetail_ClientInvoiceEditData
{
    public int ClientInvoiceId { get; set; }
    public decimal Amount { get; set; }
}
