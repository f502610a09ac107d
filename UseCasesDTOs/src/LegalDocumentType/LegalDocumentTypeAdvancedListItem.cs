/*
 * Legal document type row that adds a required flag and status text.
 */
namespace UseCasesDTOs.LegalDocumentType;
public class LegalDocumentTypeAdvancedListItem : LegalDocumentTypeSimpleListItem
{
    public bool Required { get; set; }
    public string Status { get; set; } = null!;
}
