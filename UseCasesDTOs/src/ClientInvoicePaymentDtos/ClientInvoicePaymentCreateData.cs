/*
 * Create payload adding the ClientInvoiceId the payment is applied to.
 */
namespace UseCasesDTOs.ClientInvoicePaymentDtos
{
    public class ClientInvoicePaymentCreateData : ClientInvoicePaymentCommonEditableData
    {
        public int ClientInvoiceId { get; set; }
    }
}
