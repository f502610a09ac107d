/*
 * List row for a supplier legal document. It has the subtotal in its own currency and in USD, the
 * taxes, and the status and refundable flag as text.
 */
namespace UseCasesDTOs.ProjectSupplierLegalDocument;

public class ProjectSupplierLegalDocumentAdvancedListItem
{
    public int Id { get; set; }
    public string Folio { get; set; }
    public string LegalDocumentStatus { get; set; }
    public string CurrencyType { get; set; }
    public decimal Subtotal { get; set; }
    public decimal SubTotalUsd { get; set; }
    public decimal IVA { get; set; }
    public decimal OtherTaxes { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string IsRefundable { get; set; }
}
