/*
 * Extends the set-requested cancellation data with a leader-correction flag and comments.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceCanceledData : ClientInvoiceCancellationSetRequestedData
    {
        public bool RequireCorrectByLeader { get; set; }
        public string? Comments { get; set; }
    }
}
