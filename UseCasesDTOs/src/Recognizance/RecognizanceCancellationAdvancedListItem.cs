/*
 * Lists one cancellation that links an invoice id to a recognizance id. It shows the Amount beside
 * the OriginalAmount, the periods of both the recognizance and the invoice, the project and
 * currency names, the invoice number, the status and comments.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceCancellationAdvancedListItem
    {
        public int InvoiceId { get; set; }
        public int RecognizanceId { get; set; }
        public string RecognizanceClientBusiness { get; set; }
        public decimal Amount { get; set; }
        public string RecognizancePeriod { get; set; }
        public string InvoicePeriod { get; set; }
        public string ProjectName { get; set; }
        public string CurrencyType { get; set; }
        public decimal OriginalAmount { get; set; }
        public string InvoiceNumber { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
        public string Comments { get; set; }
    }
}
