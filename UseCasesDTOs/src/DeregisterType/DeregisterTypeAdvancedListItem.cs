/*
 * List row for a deregister type, with no members beyond its select-data base class.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.DeregisterType;

public class DeregisterTypeAdvancedListItem : DeregisterTypeSelectData
{
}
