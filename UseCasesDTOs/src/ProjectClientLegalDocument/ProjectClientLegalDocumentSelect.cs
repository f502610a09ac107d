/*
 * Detail view of one client legal document. It holds the editable fields plus resolved names, the
 * client business, preformatted amounts, its payments and its attached files. Read-only properties
 * format the dates and the rates for display.
 */
using UseCasesDTOs.ClientBusiness;
using UseCasesDTOs.ProjectClientPayment;

namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ProjectClientLegalDocumentSelect : ProjectClientLegalDocumentCommonEditableData
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    public string LegalDocumentType { get; set; }
    public string LegalDocumentStatus { get; set; }
    public string CurrencyType { get; set; }
    public ClientBusinessSelect ClientBusiness { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string Subtotal { get; set; }
    public string SubTotalUsd { get; set; }
    public string SubTotalMxn { get; set; }
    /// <summary>
    /// Gives a two-digit day, the current culture's abbreviated month name and a four-digit year.
    /// </summary>
    public string RegisterDateText { get { return RegisterDate.ToString("dd MMM yyyy"); } }
    public string? ScopeStartDateFormatted
    {
        // A null date shows as a dash instead of an empty string.
        get { return ScopeStartDate?.ToString("dd MMM yyyy") ?? "-"; }
    }
    public string? ScopeEndDateFormatted
    {
        get { return ScopeEndDate?.ToString("dd MMM yyyy") ?? "-"; }
    }
    /// <summary>
    /// The % specifier multiplies by 100 and drops trailing zeros: 0.16 gives 16% and 0.125 gives
    /// 12.5%.
    /// </summary>
    public string IVARateText { get { return $"{IVARate:0.##%}"; } }
    public string OtherTaxesRateText { get { return $"{OtherTaxesRate:0.##%}"; } }
    public ProjectClientPaymentAdvancedList ClientPayments { get; set; } = new ProjectClientPaymentAdvancedList();
    public List<ClientLegalDocumentFileDto> Files { get; set; } = new List<ClientLegalDocumentFileDto>();
}
