/*
 * Holds a project record: its client and contacts, region and address, staff, catalog references,
 * cost figures, and collections of suppliers, client legal documents, expenses and issues. Many
 * navigation properties are marked JsonIgnore, so serialized output keeps their id columns but
 * leaves out the related objects. Currency conversion happens in memory. Each Set…Exchange method
 * takes the same currency history list and passes it to one loaded collection, or to the project's
 * own unmapped rate fields. Converted amounts are only right after the matching method has run on
 * fully loaded collections and CurrencyType references.
 */
using System.Text.Json.Serialization;
using BELROREN.Domain._Common.Utils;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.ComponentModel.DataAnnotations.Schema;
using BELROREN.Domain.POCOEntities.Client;

namespace BELROREN.Domain.POCOEntities.Project;

public class Project
{
    public int Id { get; set; }
    public string? AccountingId { get;set; }

    #region client/project names
    public int ClientId { get; set; }
    [JsonIgnore] public Client.Client? Client { get; set; }
    public FullContactInfo? ClientContact { get; set; }
    public FullContactInfo? PaymentsContact { get; set; }
    public FullContactInfo? LegalContact { get; set; }
    public FullContactInfo? ConfidentialInfoContact { get; set; }
    public FullContactInfo? InvoiceDeliveryContact { get; set; }
    public string ProjectName { get; set; } = null!;
    #endregion

    #region location
    public int RegionId { get; set; }
    [JsonIgnore] public Region? Region { get; set; }
    [JsonIgnore] public Address? Location { get; set; }
    #endregion

    #region Project Structure
    public DateTime StartDate { get; set; }
    public DateTime EstimatedEndDate { get; set; }

    public ICollection<ProjectStaff> StaffList { get; set; } = new HashSet<ProjectStaff>();
    /// <summary>
    /// Picks the current director. If StartDate is after today, every Director entry is a
    /// candidate. Otherwise only entries whose FromDate is today or earlier count. Of those, the
    /// one with the latest ToDate wins, and the result is null when none match. Example: after the
    /// start, a director from last year to next year beats one who starts next month, because the
    /// later one is filtered out.
    /// </summary>
    public ProjectStaff? Director => StaffList.Where(x => x.Position == ProjectPositionEnum.Director && (StartDate.Date > DateTime.Today || x.FromDate.Date <= DateTime.Today.Date)).MaxBy(x => x.ToDate);
    /// <summary>
    /// Uses the same date filter and latest-ToDate rule as Director, applied to the SubDirector
    /// position.
    /// </summary>
    public ProjectStaff? SubDirector => StaffList.Where(x => x.Position == ProjectPositionEnum.SubDirector && (StartDate.Date > DateTime.Today || x.FromDate.Date <= DateTime.Today.Date)).MaxBy(x => x.ToDate);
    /// <summary>
    /// Uses the same date filter and latest-ToDate rule as Director, applied to the PmLeader
    /// position.
    /// </summary>
    public ProjectStaff? PmLeader => StaffList.Where(x => x.Position == ProjectPositionEnum.PmLeader && (StartDate.Date > DateTime.Today || x.FromDate.Date <= DateTime.Today.Date)).MaxBy(x => x.ToDate);
    public int TelnelorUnitId { get; set; }

    [JsonIgnore] public TelnelorUnit? TelnelorUnit { get; set; }
    public int TelnelorBusinessUnitId { get; set; }
    [JsonIgnore] public TelnelorBusinessUnit? TelnelorBusinessUnit { get; set; }
    public int ProjectTypeId { get; set; }
    [JsonIgnore] public ProjectType? ProjectType { get; set; }
    public ProjectProcurementTypeEnum ProjectProcurementType { get; set; }
    /// <summary>
    /// New projects start in Draft until something sets another status.
    /// </summary>
    public ProjectStatusEnum EntityStatus { get; set; } = ProjectStatusEnum.Draft;

    [JsonIgnore] public ICollection<ProjectSupplier> Suppliers { get; set; } = new HashSet<ProjectSupplier>();

    public int AssignmentId { get; set; }
    [JsonIgnore] public ProjectAssignment? Assignment { get; set; }
    public bool Referral { get; set; }
    public string? Broker { get; set; }
    public int SquareMeters { get; set; }
    public decimal HardCosts { get; set; }
    public decimal SoftCosts { get; set; }
    public string? Notes { get; set; }
    public  short ClientPaymentTerms { get; set; }
    public string? ClientAcceptanceBy { get; set; }
    [JsonIgnore]
    public ICollection<ProjectClientLegalDocument> ClientLegalDocuments { get; set; } = new List<ProjectClientLegalDocument>();
    [JsonIgnore] 
    public ICollection<ProjectExpense> Expenses { get; set; } = new HashSet<ProjectExpense>();
    
    /// <summary>
    /// Matches any staff entry with this employee, whatever its position or dates, so former staff
    /// still count as members.
    /// </summary>
    public bool IsMember(int employeeId) => StaffList.Any(p => p.EmployeeId == employeeId);
    public int CurrencyTypeId { get;set; }
    [JsonIgnore] public CurrencyType? CurrencyType { get; set; }
    public int ProjectDeliveryId { get; set; }
    [JsonIgnore] public ProjectDelivery? ProjectDelivery { get; set; }
    public int RealEstateTypeId { get; set; }
    [JsonIgnore] public RealEstateType? RealEstateType { get; set; }
    public ProjectOperationalData? ProjectOperationalData { get; set; }
    public DateTime? DateAwarded { get; set; }
    public int PrincipalOrAdvisoryAgencyId { get; set; }
    [JsonIgnore] public PrincipalOrAdvisoryAgency? PrincipalOrAdvisoryAgency { get; set; }
    public decimal BrokerPercentage { get; set; }
    public string? NameWd { get; set; }
    public DateTime? ApprovedDate { get; set; }

    #region Not mapped
    /// <summary>
    /// Neither rate is stored in the database. Both default to 1, so conversions leave amounts
    /// unchanged until SetProjectExchange assigns real rates.
    /// </summary>
    [NotMapped] public decimal UsdExchange { get; set; } = 1;
    [NotMapped] public decimal MxnToUsdExchange { get; set; } = 1;
    #endregion
    /// <summary>
    /// Passes the history to each client legal document, which also sets rates on its own payments.
    /// Documents that are not loaded are skipped silently.
    /// </summary>
    public void SetClientDocAndPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        foreach (var legalDocument in ClientLegalDocuments)
        {
            legalDocument.SetClientDocAndPaymentsExchange(currencyTypeHistory);    
        }
    }
    public void SetExpensesExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        foreach (var expense in Expenses)
        {
            expense.SetExpenseExchange(currencyTypeHistory);    
        }
    }
    public void SetSupplierDocAndPaymentsExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        // Flattens the legal documents of every supplier, so both Suppliers and each supplier's
        // LegalDocuments must be loaded.
        foreach (var legalDocument in Suppliers.SelectMany(x=>x.LegalDocuments))
        {
            legalDocument.SetSupplierDocAndPaymentsExchange(currencyTypeHistory);    
        }
    }    
    /// <summary>
    /// Looks up the rates for the project's currency as of StartDate. If CurrencyType is not
    /// loaded, a null description is passed.
    /// </summary>
    public void SetProjectExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        (UsdExchange, MxnToUsdExchange) =
            Utils.GetExchange(currencyTypeHistory, CurrencyType?.ShortDescription, StartDate);
    }
    [JsonIgnore] 
    public ICollection<ProjectIssue> ProjectIssues { get; set; } = new HashSet<ProjectIssue>();
    #endregion
}
