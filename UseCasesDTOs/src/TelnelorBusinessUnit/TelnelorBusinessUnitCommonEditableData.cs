/*
 * Shared business unit fields: the description plus the admin employee and leader as ids.
 */
namespace UseCasesDTOs.TelnelorBusinessUnit;
public class TelnelorBusinessUnitCommonEditableData
{
   public string Description { get; set; } = null!;
   public int EmployeeAdminId { get; set; }    
   public int LeaderId { get; set; }
}
