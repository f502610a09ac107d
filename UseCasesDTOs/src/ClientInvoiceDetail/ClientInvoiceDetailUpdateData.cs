/*
 * Update payload: editable invoice line fields plus the Id to change.
 */
namespace UseCasesDTOs.ClientInvoiceDetail
{
    public class ClientInvoiceDetailUpdateData : ClientInvoiceDetailCommonEditableData
    {
        public int Id { get; set; }
    }
}
