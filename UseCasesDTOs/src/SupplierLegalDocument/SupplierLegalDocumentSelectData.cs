/*
 * Read shape of one document: the shared editable fields plus its Id.
 */
namespace UseCasesDTOs.SupplierLegalDocument;

public class SupplierLegalDocumentSelectData : SupplierLegalDocumentCommonEditData
{
    public int Id { get; set; }
}
