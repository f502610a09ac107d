/*
 * Update payload: the shared editable fields plus the Id of the document to change.
 */
namespace UseCasesDTOs.SupplierLegalDocument;

public class SupplierLegalDocumentUpdateData : SupplierLegalDocumentCommonEditData
{
    public int Id { get; set; }
}
