/*
 * Select view of an invoice line: editable fields plus its Id.
 */
namespace UseCasesDTOs.ClientInvoiceDetail
{
    public class ClientInvoiceDetailSelectData : ClientInvoiceDetailCommonEditableData
    {
        public int Id { get; set; }
    }
}
