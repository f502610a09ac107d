/*
 * Holds the extended HR record of an employee, keyed by EmployeeId with no id of its own. It
 * covers personal and contact data, organizational unit, business unit, job title and level,
 * contract, benefit, equipment, emergency contacts, medical notes, address, currency and salary
 * history. Catalog links are stored as id plus navigation. The navigations are excluded from JSON,
 * so serialized output carries only the ids.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.HumanResources;

public class EmployeeExtension
{
    public int EmployeeId { get; set; }
    [JsonIgnore] public Employee Employee { get; set; }

    public string IdRH { get; set; }

    /// <summary>
    /// ContactInfo and Address come from the owned-entities namespace and are stored as part of
    /// this record.
    /// </summary>
    public ContactInfo PersonalContactInfo { get; set; }

    /// <summary>
    /// Required unit id; the navigation below is the same TelnelorUnit type that DifferentialScheme
    /// also points to.
    /// </summary>
    public int TelnelorUnitId { get; set; }
    [JsonIgnore] public TelnelorUnit TelnelorUnit { get; set; }

    public int BusinessUnitId { get; set; }
    [JsonIgnore] public TelnelorBusinessUnit BusinessUnit { get; set; }

    public DateTime EntryDate { get; set; }
    public DateTime? PayrollMoveDate { get; set; }
    public string Location { get; set; }
    public string Relocation { get; set; }

    /// <summary>
    /// Non-nullable ids such as this one always carry a value. The nullable ones (job level,
    /// computer supplier, contract type, benefit, differential scheme) may be left empty.
    /// </summary>
    public int EmployeeJobTitleId { get; set; }
    [JsonIgnore] public EmployeeJobTitle EmployeeJobTitle { get; set; }

    public int? EmployeeJobLevelId { get; set; }
    [JsonIgnore] public EmployeeJobLevel EmployeeJobLevel { get; set; }

    public DateTime DateOfBirth { get; set; }
    public string TemporalEmail { get; set; }

    public string SocialSecurityNumber { get; set; }
    public string RFC { get; set; }
    public string CURP { get; set; }

    public string Sex { get; set; }
    public MaritalStatusEnum MaritalStatus { get; set; }

    [JsonIgnore] public ComputerSupplier ComputerSupplier { get; set; }
    public int? ComputerSupplierId { get; set; }
    /// <summary>
    /// A log of computer supply entries kept separately from the single current ComputerSupplierId.
    /// </summary>
    [JsonIgnore] public ICollection<EmployeeComputerSupplyLog> ComputerSupplyLogs { get; set; } = new HashSet<EmployeeComputerSupplyLog>();

    /// <summary>
    /// The same ResponsiveLetterEnum type tracks three pieces of equipment: computer, cellphone and
    /// protection kit.
    /// </summary>
    public ResponsiveLetterEnum ResponsiveComputer { get; set; }
    public ResponsiveLetterEnum ResponsiveCel { get; set; }
    public string IMEICel { get; set; }
    public ResponsiveLetterEnum ResponsiveProtectionKit { get; set; }

    public string Studies { get; set; }

    [JsonIgnore] public EmployeeContractType ContractType { get; set; }
    public int? ContractTypeId { get; set; }

    public DateTime? ContractDue { get; set; }

    public string SavingFund { get; set; }

    [JsonIgnore] public EmployeeBenefit Benefit { get; set; }
    public int? BenefitId { get; set; }

    public string FuelCard { get; set; }
    /// <summary>
    /// Three emergency contacts are kept as flat groups of name, relationship and phone rather than
    /// as a collection.
    /// </summary>
    public string FirstEmergencyContactName { get; set; }
    public string FirstEmergencyContactRelationship { get; set; }
    public string FirstEmergencyContactPhone { get; set; }
    public string SecondEmergencyContactName { get; set; }
    public string SecondEmergencyContactRelationship { get; set; }
    public string SecondEmergencyContactPhone { get; set; }
    public string ThirdEmergencyContactName { get; set; }
    public string ThirdEmergencyContactRelationship { get; set; }
    public string ThirdEmergencyContactPhone { get; set; }
    public string Allergies { get; set; }
    public string Ailments { get; set; }

    public Address Address { get; set; }
    public int CurrencyTypeId { get; set; }
    [JsonIgnore] public CurrencyType CurrencyType { get; set; }
    /// <summary>
    /// EmployeeSalary rows point back to this extension through their EmployeeId, which matches
    /// this record's key.
    /// </summary>
    [JsonIgnore] public ICollection<EmployeeSalary> Salaries { get; set; } = new HashSet<EmployeeSalary>();
    public string Nationality { get; set; }
    public string PlaceOfBirth { get; set; }
    public string InterbankAccount { get; set; }
    public string RiskImss { get; set; }
    public string RiskSyndicate { get; set; }
    /// <summary>
    /// Optional second link to TelnelorUnit, independent of TelnelorUnitId above.
    /// </summary>
    public int? DifferentialSchemeId { get; set; }
    [JsonIgnore] public TelnelorUnit DifferentialScheme { get; set; }
}
