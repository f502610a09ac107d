/*
 * Legal document status row that adds status text to the catalog entry.
 */
namespace UseCasesDTOs.LegalDocumentStatus;
public class LegalDocumentStatusAdvancedListItem: LegalDocumentStatusSimpleListItem
{
    public string Status { get; set; } = null!;
}
