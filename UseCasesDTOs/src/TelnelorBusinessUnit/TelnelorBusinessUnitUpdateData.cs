/*
 * Business unit update payload: the shared fields plus the id to change.
 */
namespace UseCasesDTOs.TelnelorBusinessUnit;
public class TelnelorBusinessUnitUpdateData : TelnelorBusinessUnitCommonEditableData
{
    public int Id { get; set; }
}
