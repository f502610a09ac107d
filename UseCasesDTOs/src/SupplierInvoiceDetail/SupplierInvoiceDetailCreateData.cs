/*
 * Create payload: the common line fields plus the parent SupplierInvoiceId.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetailCreateData : SupplierInvoiceDetailCommonEditData
{
    public int SupplierInvoiceId { get; set; }
}
