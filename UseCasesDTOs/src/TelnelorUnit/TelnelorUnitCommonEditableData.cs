/*
 * Shared unit fields: the description, a short name and a simple view name, all starting null.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.TelnelorUnit;

public class TelnelorUnitCommonEditableData
{
    public string Description { get; set; } = null!;
    public string ShortName { get; set; } = null!;
    public string SimpleViewName { get; set; } = null!;
}
