/*
 * Base of the profile chain; it adds nothing to GenericCatalog.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Profile;

public class ProfileSimpleListItem : GenericCatalog
{
}
