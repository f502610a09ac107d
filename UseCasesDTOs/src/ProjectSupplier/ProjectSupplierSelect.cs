/*
 * Detail view of a project supplier. It has the names, the MXN and USD totals as preformatted
 * text, and its legal documents as list rows.
 */
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace UseCasesDTOs.ProjectSupplier;

public class ProjectSupplierSelect : ProjectSupplierCommonEditableData
{
    public int Id { get; set; }
    public string Supplier { get; set; }
    public string BusinessName { get; set; }
    public string TotalMXN { get; set; }
    public string TotalUSD { get; set; }
    public List<ProjectSupplierLegalDocumentAdvancedListItem> LegalDocuments { get; set; } = new List<ProjectSupplierLegalDocumentAdvancedListItem>();
}
