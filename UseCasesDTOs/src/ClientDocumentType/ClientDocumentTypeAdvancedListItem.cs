/*
 * Adds nothing; document type list rows reuse the select shape.
 */
namespace UseCasesDTOs.ClientDocumentType
{
    public class ClientDocumentTypeAdvancedListItem : ClientDocumentTypeSelectData
    {
    }
}
