/*
 * Invoice list row with client business, projects and currency as display strings, status as byte
 * id and text, a decimal amount and a required invoice date.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterListItem
    {
        public int Id { get; set; }
        public string? InvoiceNumber { get; set; }
        public string? ClientBusiness { get; set; }
        public string? Projects { get; set; }
        public string? CurrencyType { get; set; }
        public byte StatusId { get; set; }
        public string? Status { get; set; }
        public DateTime InvoiceDate { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Initialised with null!, so it is null until set.
        /// </summary>
        public string Period { get; set; } = null!;
    }
}
