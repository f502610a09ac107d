/*
 * Detail view of a client payment: the update payload plus status texts, and IVA, other taxes and
 * total as preformatted strings.
 */
namespace UseCasesDTOs.ProjectClientPayment;

public class ProjectClientPaymentSelect : ProjectClientPaymentUpdateData
{
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string IVA { get; set; }
    public string OtherTaxes { get; set; }
    public string Total { get; set; }
    public string InvoiceStatus { get; set; }
}
