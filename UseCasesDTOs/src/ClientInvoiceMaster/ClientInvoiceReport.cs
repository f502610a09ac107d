/*
 * Printable invoice report: client and tax catalogue header text, currency, period and comments,
 * the totals TotalAmount, TotalIva, TotalOtherTaxes and GrandTotal, and the line items in Details.
 * The totals are stored, not derived from Details, so the filler must keep them consistent with
 * the lines.
 */
using UseCasesDTOs.ClientInvoiceDetail;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceReport
    {
        public int Id { get; set; }
        public string? ClientName { get; set; }
        public bool? PreviouslyWithCW { get; set; }
        public string? ClientRfc { get; set; }
        public string? ClientLegalAddress { get; set; }
        public string? CurrencyType { get; set; }
        public DateTime? RequestDate { get; set; }
        public string? SatPaymentType { get; set; }
        public string? SatPaymentMethod { get; set; }
        public string? SatCfdiUsage { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalIva { get; set; }
        public decimal TotalOtherTaxes { get; set; }
        public decimal GrandTotal { get; set; }
        /// <summary>
        /// Non-nullable but starts as null via null!.
        /// </summary>
        public string Period { get; set; } = null!;
        public string? TelnelorIssuer { get; set; }
        public string? Comments { get; set; }

        /// <summary>
        /// Nullable with no initialiser, so readers must handle null.
        /// </summary>
        public List<ClientInvoiceDetailListItem>? Details { get; set; }

    }
}
