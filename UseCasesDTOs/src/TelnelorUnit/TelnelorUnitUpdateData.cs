/*
 * Unit update payload: the shared fields plus the id to change.
 */
namespace UseCasesDTOs.TelnelorUnit;
public class TelnelorUnitUpdateData : TelnelorUnitCommonEditableData
{
    public int Id { get; set; }
}
