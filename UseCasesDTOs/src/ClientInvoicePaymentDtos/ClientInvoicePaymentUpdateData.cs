/*
 * Update payload: editable payment fields plus the Id to change.
 */
namespace UseCasesDTOs.ClientInvoicePaymentDtos
{
    public class ClientInvoicePaymentUpdateData : ClientInvoicePaymentCommonEditableData
    {
        public int Id { get; set; }
    }
}
