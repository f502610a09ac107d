/*
 * Holds an employee's names, contact details, status, profile and related records, and derives a
 * display name and a contact email from them. FullNameWithDeregisterStatus builds on FullName, and
 * GetEmployeeEmail falls back across two related objects. Navigations marked JsonIgnore are not
 * serialized, but ExtraProfiles is. Every collection starts empty, so callers can add to it
 * without a null check.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class Employee
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public string? FatherLastName { get; set; }
    public string? ShortName { get; set; }
    public string? MotherLastName { get; set; }
    public ContactInfo? TelnelorContactInfo { get; set; }
    public EmployeeStatusEnum Status { get; set; }
    public int? ProfileId { get; set; }
    [JsonIgnore]
    public Profile? Profile { get; set; }
    public EmployeeExtension? EmployeeExtension { get; set; }

    [JsonIgnore]
    public User? UserAccount { get; set; }
    [JsonIgnore]
    public DeregisteredEmployee? DeregisteredEmployee { get; set; }
    public ICollection<EmployeeExtraProfile> ExtraProfiles { get; set; } = [];
    [JsonIgnore]
    public ICollection<EmployeeDocument> Documents { get; set; } = [];
    [JsonIgnore]
    public ICollection<TelnelorBusinessUnit> BusinessUnitsAsLeader { get; set; } = [];
    [JsonIgnore]
    public ICollection<TelnelorBusinessUnit> BusinessUnitsAsAdmin { get; set; } = [];

    /// <summary>
    /// MotherLastName is added only when it is not blank, so Name "Ana" and FatherLastName "Ruiz"
    /// with no mother name give "Ana Ruiz".
    /// </summary>
    public string FullName => string.IsNullOrWhiteSpace(MotherLastName) ? Name + " " + FatherLastName : $"{Name} {FatherLastName} {MotherLastName}";
    public string FullNameWithDeregisterStatus
    {
        get
        {
            // The "(BAJA)" prefix is joined with no space, as in "(BAJA)Ana Ruiz".
            return Status == EmployeeStatusEnum.Deregistered ? "(BAJA)" + FullName : FullName;
        }
    }

    /// <summary>
    /// This is a separate settable flag and is not computed from UserAccount.
    /// </summary>
    public bool HasUserAccount { get; set; }

    /// <summary>
    /// The company contact email is used first, then the extension's TemporalEmail, then the
    /// personal contact email. Blank values are skipped. The result is null when all three are
    /// missing.
    /// </summary>
    public string? GetEmployeeEmail()
    {
        if (!string.IsNullOrWhiteSpace(this.TelnelorContactInfo?.Email))
        {
            return this.TelnelorContactInfo?.Email;
        }
        if (!string.IsNullOrWhiteSpace(this.EmployeeExtension?.TemporalEmail))
        {
            return this.EmployeeExtension?.TemporalEmail;
        }
        return this.EmployeeExtension?.PersonalContactInfo?.Email;
    }
}
