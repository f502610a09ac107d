/*
 * List row for one supplier payment. It has the month, concept, comments, status and invoice
 * status texts, the subtotal and taxes as decimals, and the period.
 */
namespace UseCasesDTOs.ProjectSupplierPayment;

public class ProjectSupplierPaymentAdvancedListItem
{
    public int Id { get; set; }
    public string Month { get; set; }
    public string Concept { get; set; }
    public string Comments { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string InvoiceStatus { get; set; }
    public decimal SubTotal { get; set; }
    public decimal IVA { get; set; }
    public decimal OtherTaxes { get; set; }
    public string Period { get; set; }
}
