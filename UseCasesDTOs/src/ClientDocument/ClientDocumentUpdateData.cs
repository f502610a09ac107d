/*
 * Update payload: the editable document fields plus the Id to change.
 */
namespace UseCasesDTOs.ClientDocument
{
    public class ClientDocumentUpdateData : ClientDocumentCommonEditableData
    {
        public int Id { get; set; }
    }
}
