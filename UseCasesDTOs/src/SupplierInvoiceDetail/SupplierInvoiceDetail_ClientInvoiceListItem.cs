/*
 * Display row for a linked client invoice; every amount, Balance included, is a string, so the
 * values arrive already formatted and cannot be summed directly.
 */
namespace UseCasesDTOs.SupplierInvoiceDetail;

public class SupplierInvoiceDetail_ClientInvoiceListItem
{
    public int Id { get; set; }
    public string ClientName { get; set; } = null!;
    public string InvoiceNumber { get; set; } = null!;
    public string Period { get; set; } = null!;
    public string SupplierInvoiceAmount { get; set; } = null!;
    public string Status { get; set; } = null!;
    public string Amount { get; set; } = null!;
    public string ProjectAmount { get; set; } = null!;
    public string Balance { get; set; } = null!;
}
