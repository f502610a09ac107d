/*
 * Flattens projects into one report row per client legal document, repeating the project's name,
 * region, business unit and status on each row. Projects without documents add no rows. Rows are
 * appended to Content, which Handle resets first.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class ProjectClientContractReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectClientContractReportDto>>
{
    public void Handle(IEnumerable<Project> response)
    {
        // Reset here so repeated calls do not accumulate rows from earlier responses.
        Content = [];
        foreach (var project in response)
        {
            // FilesDescription skips blank comments, so its entries need not line up with
            // FilesName. Both use a comma and a line break between items. Missing scope dates show
            // as a dash.
            var dtoList = project.ClientLegalDocuments.Select(d => new ProjectClientContractReportDto
            {
                ProjectName = project.ProjectName.ToUpper(),
                ProjectRegion = project.Region?.Description?.ToUpper(),
                ProjectBusinessUnit = project.TelnelorBusinessUnit?.Description?.ToUpper(),
                ProjectStatus = project.EntityStatus.GetDescription(),
                DocumentStatus = d.DocumentLegalStatus?.Description?.ToUpper(),
                Status = d.Status.GetDescription(),
                ClientBusinessName = d.ClientBusiness?.CommercialName?.ToUpper(),
                Folio = d.Folio?.ToUpper(),
                RegisterDate = d.RegisterDate,
                RegisterDateFormatted = d.RegisterDate.ToString("yyyy-MM-dd"),
                LegalDocumentType = d.LegalDocumentType?.Description?.ToUpper(),
                CurrencyType = d.CurrencyType?.ShortDescription?.ToUpper(),
                Subtotal = d.SubTotal,
                SubTotalMxn = d.SubTotalMxn,
                SubTotalUsd = d.SubTotalUsd,
                FilesName = string.Join(",\n", d.Files.Select(f => f.FileName)),
                FilesDescription = string.Join(",\n", d.Files.Where(f => !string.IsNullOrWhiteSpace(f.Comments)).Select(f => f.Comments)),
                IsRefundable = d.IsRefundable,
                Comments = d.Notes,
                ScopeStartDate = d.ScopeStartDate,
                ScopeStartDateFormatted = d.ScopeStartDate?.ToString("yyyy-MM-dd") ?? "-",
                ScopeEndDate = d.ScopeEndDate,
                ScopeEndDateFormatted = d.ScopeEndDate?.ToString("yyyy-MM-dd") ?? "-",
                QPersons = d.QPersons
            });
            // AddRange runs the projection immediately, keeping rows grouped by project in input
            // order.
            Content.AddRange(dtoList);
        }
    }

    public List<ProjectClientContractReportDto> Content { get; private set; }

}
