/*
 * Read model of an employee's deregistration. It repeats the input fields, adds the type's text,
 * and pairs each DateTime with a preformatted string version for display. The returned-equipment
 * and benefit flags, the comments and the rehire flag are nullable, as in the input.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeDeregisterSelectData
{
    public bool? ComputerReturned { get; set; }
    public bool? CelReturned { get; set; }
    public bool? PersonalProtectionKitReturned { get; set; }
    public bool? DeregisteredFromBenefits { get; set; }
    public int DeregisterTypeId { get; set; }
    public string DeregisterType { get; set; } = null!;
    public DateTime DeregisterDate { get; set; }
    public string DeregisterDateTxt { get; set; } = null!;
    public DateTime PaymentDate { get; set; }
    public string PaymentDateTxt { get; set; } = null!;
    public string? Comments { get; set; }
    public bool? Rehirable { get; set; }
}
