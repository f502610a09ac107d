/*
 * Update payload: the shared editable fields plus the document's Id.
 */
namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class ProjectSupplierLegalDocumentUpdateData : ProjectSupplierLegalDocumentCommonEditableData
{
    public int Id { get; set; }
}
