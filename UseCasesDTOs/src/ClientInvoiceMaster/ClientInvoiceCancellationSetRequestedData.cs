/*
 * Marks a cancellation as requested: the invoice id plus the support email file's name and path.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceCancellationSetRequestedData
    {
        public int ClientInvoiceId { get; set; }
        public string? SupportEmailFile { get; set; }
        public string? SupportEmailFilePath { get; set; }
    }
}
