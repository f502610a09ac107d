/*
 * Legal document status entry that takes all its members from GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.LegalDocumentStatus;

public class LegalDocumentStatusSimpleListItem : GenericCatalog
{
}
