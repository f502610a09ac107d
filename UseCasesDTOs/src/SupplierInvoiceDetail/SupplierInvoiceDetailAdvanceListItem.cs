/*
 * List row for one invoice line; ProjectName and Expense are nullable, and ClientInvoiceNumber is
 * a single string.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetailAdvanceListItem
{
    public int Id { get; set; }
    public string Description { get; set; } = null!;
    public string? ProjectName { get; set; }
    public string? Expense { get; set; }
    public string ClientInvoiceNumber { get; set; } = null!;
    public decimal Amount { get; set; }
}
