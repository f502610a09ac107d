/*
 * Maps each project to one general report row, in input order, with text columns uppercased and
 * dates given both raw and as yyyy-MM-dd text.
 */
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;

namespace Presenters.ReportPresenters;

public class ProjectGeneralReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectGeneralReportDto>>
{
    public void Handle(IEnumerable<Project> response)
    {
        // Nested values are read with null-conditional access, so a missing client, region or
        // description yields a null column instead of an exception. The USD costs are HardCosts
        // and SoftCosts times UsdExchange; for example, hard costs of 2000 at 0.05 give 100.
        // Broker and its percentage are kept only when Referral is true and otherwise become an
        // empty string and 0, while Referral itself is shown as SI or NO. DateAwarded is carried
        // only as text and is null when unset.
        Content = response.Select(p => new ProjectGeneralReportDto
        {
            Client = p.Client?.Name?.ToUpper(),
            Region = p.Region?.Description?.ToUpper(),
            AccountingId = p.AccountingId?.ToUpper(),
            ProjectName = p.ProjectName?.ToUpper(),
            ProjectType = p.ProjectType?.Description?.ToUpper(),
            ProjectProcurementType = p.ProjectProcurementType.GetShortDescription(),
            Assignment = p.Assignment?.Description?.ToUpper(),
            ClientAcceptanceBy = p.ClientAcceptanceBy?.ToUpper(),
            ProjectDelivery = p.ProjectDelivery?.Description?.ToUpper(),
            RealEstateType = p.RealEstateType?.Description?.ToUpper(),
            PrincipalOrAdvisoryAgency = p.PrincipalOrAdvisoryAgency?.Description?.ToUpper(),
            SquareMeters = p.SquareMeters,
            Currency = p.CurrencyType?.ShortDescription?.ToUpper(),
            HardCosts = p.HardCosts,
            SoftCosts = p.SoftCosts,
            HardCostsUsd = p.HardCosts * p.UsdExchange,
            SoftCostsUsd = p.SoftCosts * p.UsdExchange,
            StartDate = p.StartDate,
            StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
            EstimatedEndDate = p.EstimatedEndDate,
            EstimatedEndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
            DateAwarded = p.DateAwarded?.ToString("yyyy-MM-dd"),
            Referral = p.Referral ? "SI" : "NO",
            Broker = p.Referral ? p.Broker?.ToUpper() : "",
            BrokerPercentage = p.Referral ? p.BrokerPercentage : 0,
            NameWd = p.NameWd?.ToUpper(),
            BusinessUnit = p.TelnelorBusinessUnit?.Description?.ToUpper(),
            Status = p.EntityStatus.GetDescription(),
            ApprovedDate = p.ApprovedDate,
            ApprovedDateFormatted = p.ApprovedDate?.ToString("yyyy-MM-dd"),
            ClientPaymentTerms = p.ClientPaymentTerms
        }).ToList();
    }

    /// <summary>
    /// Replaced as a whole by each Handle call.
    /// </summary>
    public List<ProjectGeneralReportDto> Content { get; private set; }
}
