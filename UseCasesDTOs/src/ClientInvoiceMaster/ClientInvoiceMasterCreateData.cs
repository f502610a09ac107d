/*
 * Create payload identical to the common editable invoice fields; it adds nothing.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterCreateData : ClientInvoiceMasterCommonEditableData
    {
    }
}
