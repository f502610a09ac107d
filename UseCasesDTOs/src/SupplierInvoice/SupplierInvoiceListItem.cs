/*
 * List row for one supplier invoice with text for supplier, projects, currency and status. The
 * null! initializers only quiet nullable warnings, while GrNumber and DueDate are declared
 * nullable.
 */
namespace UseCasesDTOs.SupplierInvoice;

public class SupplierInvoiceListItem
{
    public int Id { get; set; }
    public string? GrNumber { get; set; }
    public string Supplier { get; set; } = null!;
    public string Projects { get; set; } = null!;
    public string CurrencyType { get; set; } = null!;
    public decimal Amount { get; set; }
    public DateTime InvoiceDate { get; set; }
    public byte StatusId { get; set; }
    public string Status { get; set; } = null!;
    public string Period { get; set; } = null!;
    public DateTime? DueDate { get; set; }
}
