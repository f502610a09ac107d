/*
 * Update payload: the common line fields plus the line's own Id.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetailUpdateData : SupplierInvoiceDetailCommonEditData
{
    public int Id { get; set; }
}
