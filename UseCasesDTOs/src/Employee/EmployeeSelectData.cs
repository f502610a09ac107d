/*
 * Full read model of one employee: the common editable fields plus its id, status, and a display
 * name for each referenced catalog id.
 */
using UseCasesDTOs.EmployeeDocument;
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Employee;
public class EmployeeSelectData : EmployeeCommonEditableData
{
    public int Id { get; set; }
    public string Profile { get; set; } = null!;
    /// <summary>
    /// Here extra profiles are catalog entries, whereas create and update take a sequence of ids;
    /// the list starts empty, not null.
    /// </summary>
    public List<GenericCatalog> ExtraProfiles { get; set; } = new List<GenericCatalog>();
    public string TelnelorUnit { get; set; } = null!;
    public string BusinessUnit { get; set; } = null!;
    public string Relocation { get; set; } = null!;
    public string EmployeeJobTitle { get; set; } = null!;
    public string EmployeeJobLevel { get; set; } = null!;
    public string MaritalStatus { get; set; } = null!;
    public string? ComputerSupplier { get; set; }
    public string ResponsiveComputer { get; set; } = null!;
    public string ResponsiveCel { get; set; } = null!;
    public string ResponsiveProtectionKit { get; set; } = null!;
    public string ContractType { get; set; } = null!;
    public string Benefit { get; set; } = null!;
    public string Status { get; set; } = null!;
    public byte StatusId { get; set; }
    /// <summary>
    /// Starts as an empty list, so callers can enumerate documents without a null check.
    /// </summary>
    public List<EmployeeDocumentAdvancedListItem> Documents { get; set; } = new List<EmployeeDocumentAdvancedListItem>();
    /// <summary>
    /// Nullable, and it stays null unless something assigns deregistration details.
    /// </summary>
    public EmployeeDeregisterSelectData? DeregisterData { get; set; }
    public string CurrencyType { get; set; } = null!;
    public string? DifferentialScheme { get; set; }
}
