/*
 * Input for deregistering an employee. The type id and both dates are required, while the
 * returned-equipment and benefit flags, the comments and the rehire flag are nullable and may be
 * left null.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeDeregisterData
{
    public int EmployeeId { get; set; }
    public bool? ComputerReturned { get; set; }
    public bool? CelReturned { get; set; }
    public bool? PersonalProtectionKitReturned { get; set; }
    public bool? DeregisteredFromBenefits { get; set; }
    public int DeregisterTypeId { get; set; }
    public DateTime DeregisterDate { get; set; }
    public DateTime PaymentDate { get; set; }
    public string? Comments { get; set; }
    public bool? Rehirable { get; set; }
}
