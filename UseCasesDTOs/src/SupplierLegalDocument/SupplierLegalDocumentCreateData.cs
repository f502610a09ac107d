/*
 * Create payload: the shared editable document fields plus the supplier's id.
 */
namespace UseCasesDTOs.SupplierLegalDocument;

public class SupplierLegalDocumentCreateData : SupplierLegalDocumentCommonEditData
{
    public int SupplierId { get; set; }
}
