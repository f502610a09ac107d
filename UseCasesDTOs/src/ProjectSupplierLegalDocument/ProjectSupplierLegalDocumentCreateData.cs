/*
 * Create payload for a supplier legal document, linked by ProjectSupplierId, whose payments start
 * as an empty list.
 */
using UseCasesDTOs.ProjectSupplierPayment;

namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class ProjectSupplierLegalDocumentCreateData : ProjectSupplierLegalDocumentCommonEditableData
{
    public int ProjectSupplierId { get; set; }
    public IEnumerable<ProjectSupplierPaymentCreateData> SupplierPayments { get; set; } = new List<ProjectSupplierPaymentCreateData>();
}
