/*
 * Read model for one unit: the editable fields plus the id and status text.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.TelnelorUnit;

public class TelnelorUnitSelectData : TelnelorUnitCommonEditableData
{
    public int Id { get; set; }
    public string Status { get; set; } = null!;
}
