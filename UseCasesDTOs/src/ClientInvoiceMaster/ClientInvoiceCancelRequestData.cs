/*
 * Payload to request cancelling an invoice: its id, the client's request document name and path,
 * and comments.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceCancelRequestData
    {
        public int InvoiceId { get; set; }
        public string? ClientRequestDocument { get; set; }
        public string? ClientRequestFilePath { get; set; }
        public string? Comments { get; set; }
    }

}
