/*
 * Short invoice row with period, number, client and status as text, plus the invoice amount beside
 * a project's amount and balance, all stored rather than computed.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceSimpleListItem
    {
        public int Id { get; set; }
        public string? Period { get; set; }
        public string? InvoiceNumber { get; set; }
        public string? ClientName { get; set; }
        public decimal Amount { get; set; }
        public decimal ProjectAmount { get; set; }
        public decimal ProjectBalance { get; set; }
        public string? Status { get; set; }
    }
}
