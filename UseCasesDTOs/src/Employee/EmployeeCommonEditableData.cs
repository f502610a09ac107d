/*
 * Field set that the employee create, update and select models share. It covers names, contact
 * objects, two salaries, catalog references, contract and emergency contact details, address and
 * optional login fields. Catalog references are stored as int or byte ids, and a nullable id marks
 * a link that may be absent. Non-nullable strings and objects are initialized with null!, so they
 * hold null until a caller assigns them.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Employee;

public class EmployeeCommonEditableData
{
    public string Name { get; set; } = null!;
    public string FatherLastName { get; set; } = null!;
    public string ShortName { get; set; } = null!;
    public string MotherLastName { get; set; } = null!;
    /// <summary>
    /// Declared nullable even though it has a null! initializer, so both contact objects start null
    /// and may legally stay null.
    /// </summary>
    public Contact? TelnelorContactInfo { get; set; } = null!;
    public int? ProfileId { get; set; }
    public bool HasUserAccount { get; set; }
    public string IdRH { get; set; } = null!;
    public Contact? PersonalContactInfo { get; set; } = null!;
    /// <summary>
    /// Both salaries are decimal, which keeps money values exact in base ten instead of binary
    /// floating point.
    /// </summary>
    public decimal SalaryTelnelor { get; set; }
    public decimal SalaryNorvatec { get; set; }
    public int TelnelorUnitId { get; set; }
    public int BusinessUnitId { get; set; }
    /// <summary>
    /// EntryDate is a required DateTime, while PayrollMoveDate is nullable and may be left unset.
    /// </summary>
    public DateTime EntryDate { get; set; }
    public DateTime? PayrollMoveDate { get; set; }
    public string Location { get; set; } = null!;
    public int EmployeeJobTitleId { get; set; }
    public int EmployeeJobLevelId { get; set; }
    public DateTime DateOfBirth { get; set; }
    public string? SocialSecurityNumber { get; set; }
    public string? RFC { get; set; }
    public string? CURP { get; set; }
    public string Sex { get; set; } = null!;
    public byte MaritalStatusId { get; set; }
    public int? ComputerSupplierId { get; set; }
    /// <summary>
    /// The three Responsive ids are byte values, limited to 0 through 255.
    /// </summary>
    public byte ResponsiveComputerId { get; set; }
    public byte ResponsiveCelId { get; set; }
    public string? IMEICel { get; set; }
    public byte ResponsiveProtectionKitId { get; set; }
    public string? TemporalEmail { get; set; }
    public string? Studies { get; set; }
    public int? ContractTypeId { get; set; }
    public DateTime? ContractDue { get; set; }
    public string? SavingFund { get; set; }
    public int? BenefitId { get; set; }
    public string? FuelCard { get; set; }
    /// <summary>
    /// Emergency contacts are three fixed sets of name, relationship and phone strings rather than
    /// a collection, and any of them may be null.
    /// </summary>
    public string? FirstEmergencyContactName { get; set; }
    public string? FirstEmergencyContactRelationship { get; set; }
    public string? FirstEmergencyContactPhone { get; set; }
    public string? SecondEmergencyContactName { get; set; }
    public string? SecondEmergencyContactRelationship { get; set; }
    public string? SecondEmergencyContactPhone { get; set; }
    public string? ThirdEmergencyContactName { get; set; }
    public string? ThirdEmergencyContactRelationship { get; set; }
    public string? ThirdEmergencyContactPhone { get; set; }
    public string? Allergies { get; set; }
    public string? Ailments { get; set; }
    /// <summary>
    /// Address is declared non-nullable but still starts null, so it must be assigned before
    /// anything reads it.
    /// </summary>
    public Address Address { get; set; } = null!;
    public int CurrencyTypeId { get; set; }
    public string Nationality { get; set; } = null!;
    public string PlaceOfBirth { get; set; } = null!;
    public string? InterbankAccount { get; set; }
    public string? RiskImss { get; set; }
    public string? RiskSyndicate { get; set; }
    /// <summary>
    /// UserName and Password are optional strings that sit next to the HasUserAccount flag.
    /// </summary>
    public string? UserName { get; set; }
    public string? Password { get; set; }
    public int? DifferentialSchemeId { get; set; }
}
