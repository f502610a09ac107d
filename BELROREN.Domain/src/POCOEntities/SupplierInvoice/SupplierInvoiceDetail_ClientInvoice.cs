/*
 * Link row between a supplier invoice detail and a client invoice, carrying an Amount on the link
 * itself.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace BELROREN.Domain.POCOEntities.SupplierInvoice;

public class SupplierInvoiceDetail_ClientInvoice
{
    public int SupplierInvoiceDetailId { get; set; }
    public SupplierInvoiceDetail SupplierInvoiceDetail { get; set; }
    public int ClientInvoiceId { get; set; }
    public ClientInvoiceMaster ClientInvoice { get; set; }
    public decimal Amount { get; set; }
}
