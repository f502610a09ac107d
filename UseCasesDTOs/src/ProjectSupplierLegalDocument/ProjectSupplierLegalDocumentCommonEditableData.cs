/*
 * Editable fields shared by the create, update and select models of a supplier legal document.
 */
namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class ProjectSupplierLegalDocumentCommonEditableData
{
    public string Folio { get; set; }
    public int LegalDocumentTypeId { get; set; }
    public int LegalDocumentStatusId { get; set; }
    public decimal DocumentAmount { get; set; }
    /// <summary>
    /// Defaults to local time at construction when the payload omits it.
    /// </summary>
    public DateTime RegisterDate { get; set; } = DateTime.Now;
    public int CurrencyTypeId { get; set; }
    public decimal IVARate { get; set; }
    public decimal OtherTaxesRate { get; set; }
    public string Notes { get; set; }
    public bool IsRefundable { get; set; }
    public DateTime? EstimatedStartDate { get; set; }
    public DateTime? EstimatedEndDate { get; set; }
    /// <summary>
    /// Nullable, so a document may have no delivery type.
    /// </summary>
    public int? DeliveryTypeId { get; set; }
}
