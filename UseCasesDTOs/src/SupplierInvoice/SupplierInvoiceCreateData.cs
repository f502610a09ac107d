/*
 * Create payload that adds nothing to the common invoice fields.
 */
namespace UseCasesDTOs.SupplierInvoice;

public class SupplierInvoiceCreateData : SupplierInvoiceCommonEditData
{
}
