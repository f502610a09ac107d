/*
 * Business unit creation payload, identical to the shared editable fields.
 */
namespace UseCasesDTOs.TelnelorBusinessUnit;
public class TelnelorBusinessUnitCreateData:TelnelorBusinessUnitCommonEditableData
{
   
}
