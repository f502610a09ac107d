/*
 * Detail view of a supplier legal document. It holds the editable fields plus resolved names,
 * preformatted subtotals, payments, files, and read-only display texts for the date and the rates.
 */
using UseCasesDTOs.ProjectSupplierPayment;

namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class ProjectSupplierLegalDocumentSelect : ProjectSupplierLegalDocumentCommonEditableData
{
    public int Id { get; set; }
    public string LegalDocumentType { get; set; }
    public string LegalDocumentStatus { get; set; }
    public string CurrencyType { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string Subtotal { get; set; }
    public string SubtotalUsd { get; set; }
    public string SubtotalMxn { get; set; }
    public string RegisterDateText { get { return RegisterDate.ToString("dd MMM yyyy"); } }
    /// <summary>
    /// P1 multiplies by 100 and keeps one decimal, so 0.16 shows as 16.0% in the current culture's
    /// percent layout.
    /// </summary>
    public string IVARateText { get { return $"{IVARate:P1}"; } }
    public string OtherTaxesRateText { get { return $"{OtherTaxesRate:P1}"; } }
    public string DeliveryType { get; set; }
    /// <summary>
    /// This object is created here, but its inner list has no initializer and starts null.
    /// </summary>
    public ProjectSupplierPaymentAdvancedList SupplierPayments { get; set; } = new ProjectSupplierPaymentAdvancedList();
    public List<SupplierLegalDocumentFileDto> Files { get; set; } = new List<SupplierLegalDocumentFileDto>();
}
