/*
 * Row for a cancelled invoice; issued, requested and cancelled dates arrive as preformatted
 * strings, and InvoiceNumber is non-nullable but initialised with null!, so it holds null until
 * assigned.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceCanceledListItem
    {
        public int Id { get; set; }
        public string InvoiceNumber { get; set; } = null!;
        public string? IssuedDate { get; set; }
        public string? RequestedDate { get; set; }
        public string? CanceledDate { get; set; }
        public decimal Amount { get; set; }
        public string? Comments { get; set; }
    }
}
