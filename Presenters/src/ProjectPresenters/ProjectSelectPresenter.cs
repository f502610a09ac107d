/*
 * Builds the view model for a single project from a dictionary that holds the project entity and
 * its creation date. Handle reads both entries and copies identifiers and numbers as they are. It
 * uppercases most text through null-conditional calls, so missing values stay null. Enum members
 * become a byte id plus a description text. Contacts, the address, staff and operational data are
 * flattened into their own nested DTOs, and a few flags are derived from related records.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters
{
    /// <summary>
    /// Implements both the presenter contract and the output port contract. A use case can push its
    /// result through Handle, and a caller then reads the finished object from Content.
    /// </summary>
    public class ProjectSelectPresenter : IPresenter<IDictionary<string, object>, ProjectSelectData>, IOutputPort<IDictionary<string, object>>
    {
        /// <summary>
        /// Null until Handle runs; each call replaces it with a new object.
        /// </summary>
        public ProjectSelectData Content { get; private set; }

        /// <summary>
        /// The dictionary must hold a "project" entry castable to Project and a "createdDate" entry
        /// that Convert.ToDateTime accepts; a missing key throws KeyNotFoundException.
        /// NewFieldsRequired is true only when that creation date is on or after the fixed cutoff
        /// it is compared with, so projects created earlier are not flagged. Notes, Referral and
        /// NameWd are copied without uppercasing, and Status keeps the enum description's own
        /// casing.
        /// </summary>
        public void Handle(IDictionary<string, object> response)
        {
            // Client, Region, TelnelorBusinessUnit, Assignment, ProjectType, CurrencyType and
            // StaffList are dereferenced without null checks below, so they must be loaded on this
            // project. Every contact and Location is null-guarded, so an absent one still yields
            // an object whose fields are all null.
            var data = (Project)response["project"];

            // Each staff entry needs Employee, EmployeeExtension and a non-null FullName.
            // CanMoveToPM is false as soon as any supplier holds a legal document with status id
            // 6, and null Suppliers or LegalDocuments count as none, so the flag is then true.
            // Restrictions and EHS hold JSON integer arrays: "[2,5]" becomes [2, 5], a blank
            // string becomes an empty list, and anything else makes the serializer throw. Without
            // operational data, every numeric field is 0 and OperationDataUpdated is "-". Dates
            // render as "dd MMM yyyy" in es-US, uppercased.
            Content = new ProjectSelectData
            {
                Id = data.Id,
                AccountingId = data.AccountingId?.ToUpper(),
                ClientId = data.ClientId,
                Client = data.Client.Name?.ToUpper(),
                ClientContact = new FullContact
                {
                    Name = data.ClientContact?.Name?.ToUpper(),
                    Email = data.ClientContact?.Email?.ToUpper(),
                    CellPhone = data.ClientContact?.CellPhone?.ToUpper(),
                    Comments = data.ClientContact?.Comments?.ToUpper()
                },
                PaymentContact = new FullContact
                {
                    Name = data.PaymentsContact?.Name?.ToUpper(),
                    Email = data.PaymentsContact?.Email?.ToUpper(),
                    CellPhone = data.PaymentsContact?.CellPhone?.ToUpper(),
                    Comments = data.PaymentsContact?.Comments?.ToUpper()
                },
                LegalContact = new FullContact
                {
                    Name = data.LegalContact?.Name?.ToUpper(),
                    Email = data.LegalContact?.Email?.ToUpper(),
                    CellPhone = data.LegalContact?.CellPhone?.ToUpper(),
                    Comments = data.LegalContact?.Comments?.ToUpper()
                },
                ConfidentialContact = new FullContact
                {
                    Name = data.ConfidentialInfoContact?.Name?.ToUpper(),
                    Email = data.ConfidentialInfoContact?.Email?.ToUpper(),
                    CellPhone = data.ConfidentialInfoContact?.CellPhone?.ToUpper(),
                    Comments = data.ConfidentialInfoContact?.Comments?.ToUpper()
                },
                InvoiceDeliveryContact = new FullContact
                {
                    Name = data.InvoiceDeliveryContact?.Name?.ToUpper(),
                    Email = data.InvoiceDeliveryContact?.Email?.ToUpper(),
                    CellPhone = data.InvoiceDeliveryContact?.CellPhone?.ToUpper(),
                    Comments = data.InvoiceDeliveryContact?.Comments?.ToUpper()
                },
                ProjectName = data.ProjectName?.ToUpper(),
                RegionId = data.RegionId,
                Region = data.Region.Description?.ToUpper(),
                Location = new Address
                {
                    Street = data.Location?.Street?.ToUpper(),
                    Ext = data.Location?.Ext?.ToUpper(),
                    Int = data.Location?.Int?.ToUpper(),
                    District = data.Location?.District?.ToUpper(),
                    City = data.Location?.City?.ToUpper(),
                    State = data.Location?.State?.ToUpper(),
                    CountryId = data.Location?.CountryId,
                    Country = data.Location?.Country?.Description?.ToUpper(),
                    ZipCode = data.Location?.ZipCode?.ToUpper()
                },
                LocationFullText = data.Location?.GetString()?.ToUpper(),
                StartDate = data.StartDate,
                EstimatedEndDate = data.EstimatedEndDate,
                Staff = data.StaffList.Select(e => new ProjectEmployeeSelectData
                {
                    EmployeeId = e.Employee.Id,
                    EmployeeName = e.Employee.FullName.ToUpper(),
                    ProjectWorkModalityId = (byte)e.ProjectWorkModality,
                    ProjectWorkModality = e.ProjectWorkModality.GetDescription().ToUpper(),
                    Relocation = e.Employee.EmployeeExtension.Relocation?.ToUpper(),
                    FromDate = e.FromDate,
                    ToDate = e.ToDate,
                    WorkingPct = e.WorkingPct,
                    ClientCostPct = e.ClientCostPct,
                    Position = (byte)e.Position
                }).ToList(),
                BusinessUnit = data.TelnelorBusinessUnit.Description?.ToUpper(),
                ProjectTypeId = data.ProjectTypeId,
                ProjectType = data.ProjectType.Description?.ToUpper(),
                ProjectProcurementType = (byte)data.ProjectProcurementType,
                ProjectProcurementTypeText = data.ProjectProcurementType.GetDescription()?.ToUpper(),
                AssignmentId = data.AssignmentId,
                Assignment = data.Assignment.Description?.ToUpper(),
                Referral = data.Referral,
                Broker = data.Broker?.ToUpper(),
                SquareMeters = data.SquareMeters,
                HardCosts = data.HardCosts,
                SoftCosts = data.SoftCosts,
                Notes = data.Notes,
                ClientPaymentTerms = data.ClientPaymentTerms,
                ClientAcceptanceBy = data.ClientAcceptanceBy?.ToUpper(),
                StartDateText = data.StartDate.ToString("dd MMM yyyy", new CultureInfo("es-US"))?.ToUpper(),
                EstimatedEndDateText = data.EstimatedEndDate.ToString("dd MMM yyyy", new CultureInfo("es-US"))?.ToUpper(),
                StatusId = (byte)data.EntityStatus,
                Status = data.EntityStatus.GetDescription(),
                CurrencyTypeId = data.CurrencyTypeId,
                CurrencyType = data.CurrencyType.ShortDescription.ToUpper(),
                CanMoveToPM = !(data.Suppliers?.Any(s => s.LegalDocuments?.Any(d => d.LegalDocumentStatusId == 6) ?? false) ?? false),
                ProjectDeliveryId = data.ProjectDeliveryId,
                ProjectDelivery = data.ProjectDelivery?.Description.ToUpper(),
                RealEstateTypeId = data.RealEstateTypeId,
                RealEstateType = data.RealEstateType?.Description.ToUpper(),
                PrincipalOrAdvisoryAgencyId = data.PrincipalOrAdvisoryAgencyId,
                PrincipalOrAdvisoryAgency = data.PrincipalOrAdvisoryAgency?.Description.ToUpper(),
                DateAwarded = data.DateAwarded,
                BrokerPercentage = data.BrokerPercentage,
                NewFieldsRequired = Convert.ToDateTime(response["createdDate"]) >= new DateTime(2023, 2, 20),
                NameWd = data.NameWd,
                OperationalData = new ProjectOperationalDataDto
                {
                    Phase = data.ProjectOperationalData?.Phase,
                    CurrentCondition = data.ProjectOperationalData?.CurrentCondition,
                    ProgrammedPct = data.ProjectOperationalData?.ProgrammedPct ?? 0,
                    ReProgrammedPct = data.ProjectOperationalData?.ReProgrammedPct ?? 0,
                    RealPct = data.ProjectOperationalData?.RealPct ?? 0,
                    FinishedPct = data.ProjectOperationalData?.FinishedPct ?? 0,
                    BaseBudget = data.ProjectOperationalData?.BaseBudget ?? 0,
                    AmountByContract = data.ProjectOperationalData?.AmountByContract ?? 0,
                    PendingForContract = data.ProjectOperationalData?.PendingForContract ?? 0,
                    ExecutedBudget = data.ProjectOperationalData?.ExecutedBudget ?? 0,
                    AmountBilled = data.ProjectOperationalData?.AmountBilled ?? 0,
                    AmountPayed = data.ProjectOperationalData?.AmountPayed ?? 0,
                    DesignerProvider = data.ProjectOperationalData?.DesignerProvider,
                    ConstructorProvider = data.ProjectOperationalData?.ConstructorProvider,
                    OtherProvider = data.ProjectOperationalData?.OtherProvider,
                    RestrictionList = string.IsNullOrWhiteSpace(data.ProjectOperationalData?.Restrictions) ? new List<int>() : System.Text.Json.JsonSerializer.Deserialize<List<int>>(data.ProjectOperationalData?.Restrictions),
                    EhsList = string.IsNullOrWhiteSpace(data.ProjectOperationalData?.EHS) ? new List<int>() : System.Text.Json.JsonSerializer.Deserialize<List<int>>(data.ProjectOperationalData?.EHS),
                    Scope = data.ProjectOperationalData?.ProjectScope,
                    AuditQA = data.ProjectOperationalData?.AuditQA,
                    ResultQA = data.ProjectOperationalData?.ResultQA ?? 0,
                    Updated = data.ProjectOperationalData?.Updated
                },
                OperationDataUpdated = data.ProjectOperationalData?.Updated?.ToString("yyyy-MM-dd") ?? "-",
                OpAdminId = data.TelnelorBusinessUnit.EmployeeAdminId
            };
        }
    }
}
