/*
 * Records how an employee left: what equipment was returned, whether benefits were dropped, the
 * deregister type and date, the payment date and whether the employee can be rehired.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class DeregisteredEmployee
{
    public int EmployeeId { get; set; }

    /// <summary>
    /// The Employee and DeregisterType navigations are left out of JSON, so only their ids are
    /// serialized.
    /// </summary>
    [JsonIgnore]
    public Employee? Employee { get; set; }
    public bool? ComputerReturned { get; set; }
    public bool? CelReturned { get; set; }
    public bool? PersonalProtectionKitReturned { get; set; }
    public bool? DeregisteredFromBenefits { get; set; }
    public int DeregisterTypeId { get; set; }
    [JsonIgnore]
    public DeregisterType? DeregisterType { get; set; }
    public DateTime DeregisterDate { get; set; }
    public DateTime PaymentDate { get; set; }
    public string? Comments { get; set; }
    public bool? Rehirable { get; set; }

}
