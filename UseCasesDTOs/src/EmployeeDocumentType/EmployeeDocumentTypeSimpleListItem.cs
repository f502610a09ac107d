/*
 * Document type entry that takes all its members from GenericCatalog unchanged.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeDocumentType;

public class EmployeeDocumentTypeSimpleListItem : GenericCatalog
{
}
