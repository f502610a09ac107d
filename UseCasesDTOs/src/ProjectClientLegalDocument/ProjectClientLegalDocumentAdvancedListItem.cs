/*
 * List row for a client legal document, with the subtotal in the document's own currency and
 * converted to MXN and USD.
 */
namespace UseCasesDTOs.ProjectClientLegalDocument;

public class ProjectClientLegalDocumentAdvancedListItem
{
    public int Id { get; set; }
    public string Folio { get; set; }
    public string LegalDocumentStatus { get; set; }
    public string CurrencyType { get; set; }
    public decimal Subtotal { get; set; }
    public decimal SubTotalMxn { get; set; }
    public decimal SubTotalUsd { get; set; }
    public decimal IVA { get; set; }
    public decimal OtherTaxes { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    /// <summary>
    /// IsRefundable is display text here, unlike the bool on the editable data.
    /// </summary>
    public string IsRefundable { get; set; }
}
