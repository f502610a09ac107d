/*
 * List row for a unit, adding no members to its select data.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.TelnelorUnit;

public class TelnelorUnitAdvancedListItem : TelnelorUnitSelectData
{
}
