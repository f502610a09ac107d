/*
 * Read model for an invoice's financial report, combining client, currency and period header data
 * with the section-one and section-two row lists and the section-three markup values flattened
 * into three properties. The section lists are nullable with no initialiser, so readers must treat
 * null as possible.
 */
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceFinancialReport
    {
        public int Id { get; set; }
        public string? ClientName { get; set; }
        public bool? PreviouslyWithCW { get; set; }
        public string? ClientRfc { get; set; }
        public string? ClientLegalAddress { get; set; }
        public string? CurrencyType { get; set; }
        public decimal TotalAmount { get; set; }
        public DateTime? RequestDate { get; set; }
        public string Period { get; set; } = null!;

        public string? TelnelorIssuer { get; set; }

        public List<FinancialReportSection1ListItem>? Section1 { get; set; }
        public List<FinancialReportSection2ListItem>? Section2 { get; set; }

        public decimal FinancialReportSection3MarkupValue { get; set; } = 0; 
        public string? FinancialReportSection3MarkupDescription { get; set; }
        public decimal FinancialReportSection3MarkupAmount { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, each string key mapping to a collection of strings, so it
        /// is never null unless a caller assigns null.
        /// </summary>
        public IDictionary<string, ICollection<string>> ProjectSummary { get; set; } = new Dictionary<string, ICollection<string>>();
    }
}
