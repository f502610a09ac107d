/*
 * Base of the project assignment chain; it adds nothing to GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.ProjectAssignment;

public class ProjectAssignmentSimpleItem : GenericCatalog
{
}
