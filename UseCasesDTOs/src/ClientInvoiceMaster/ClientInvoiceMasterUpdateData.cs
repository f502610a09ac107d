/*
 * Update payload: the common editable invoice fields plus the Id.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterUpdateData : ClientInvoiceMasterCommonEditableData
    {
        public int Id { get; set; }
    }
}
