/*
 * Read model for one legal document type, identical to the list row.
 */
namespace UseCasesDTOs.LegalDocumentType;
public class LegalDocumentTypeSelect : LegalDocumentTypeAdvancedListItem
{

}
