/*
 * Detail view of a supplier payment: the update fields plus status texts, and IVA, other taxes and
 * total preformatted as strings.
 */
namespace UseCasesDTOs.ProjectSupplierPayment;

public class ProjectSupplierPaymentSelect : ProjectSupplierPaymentUpdateData
{
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string InvoiceStatus { get; set; }
    public string IVA { get; set; }
    public string OtherTaxes { get; set; }
    public string Total { get; set; }
}
