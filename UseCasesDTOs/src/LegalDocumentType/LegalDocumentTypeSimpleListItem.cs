/*
 * Legal document type entry that takes all its members from GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.LegalDocumentType;

public class LegalDocumentTypeSimpleListItem : GenericCatalog
{
}
