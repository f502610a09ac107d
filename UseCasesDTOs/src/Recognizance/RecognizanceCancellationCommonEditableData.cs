/*
 * Carries the editable cancellation fields: the invoice and recognizance ids it ties together, an
 * amount, and comments.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceCancellationCommonEditableData
    {
        public int InvoiceId { get; set; }
        public int RecognizanceId { get; set; }
        public decimal Amount { get; set; }
        public string Comments { get; set; }
    }
}
