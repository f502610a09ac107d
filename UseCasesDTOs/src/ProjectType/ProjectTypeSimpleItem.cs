/*
 * Base of the project type chain; it adds nothing to GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.ProjectType;

public class ProjectTypeSimpleItem : GenericCatalog
{
}
