/*
 * Create payload adding the ClientInvoiceMasterId the new line belongs to.
 */
namespace UseCasesDTOs.ClientInvoiceDetail
{
    public class ClientInvoiceDetailCreateData : ClientInvoiceDetailCommonEditableData
    {
        public int ClientInvoiceMasterId { get; set; }
    }
}
