/*
 * Create payload for a project supplier. It can carry the supplier's legal documents, each with
 * its own payments.
 */
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace UseCasesDTOs.ProjectSupplier;

public class ProjectSupplierCreateData : ProjectSupplierCommonEditableData
{
    public int ProjectId { get; set; }

    public IEnumerable<ProjectSupplierLegalDocumentCreateData> LegalDocuments { get; set; } = new List<ProjectSupplierLegalDocumentCreateData>();
}
