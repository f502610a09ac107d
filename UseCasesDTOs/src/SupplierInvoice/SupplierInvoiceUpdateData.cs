/*
 * Invoice update payload: the shared editable invoice fields plus an Id.
 */
namespace UseCasesDTOs.SupplierInvoice;

public class SupplierInvoiceUpdateData : SupplierInvoiceCommonEditData
{
    public int Id { get; set; }
}
