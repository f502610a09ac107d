/*
 * Flattens projects into a contract report with one row per legal document of each project
 * supplier. A project with two suppliers holding three and one documents yields four rows. Each
 * row combines project, supplier and document fields, uppercasing most text. Projects without
 * suppliers and suppliers without documents add no rows.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class ProjectSupplierContractReportPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.Project.Project>, List<ProjectSupplierContractReportDto>>
{
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.Project.Project> response)
    {
        // Content is reset at the start of each call, so rows from an earlier response never carry
        // over.
        Content = [];

        foreach (var project in response)
        {
            foreach (var projectSupplier in project.Suppliers)
            {
                // Select is lazy, but AddRange below enumerates it at once, while project and
                // projectSupplier still refer to the current iteration.
                var contents = projectSupplier.LegalDocuments.Select((d) =>
                {
                    // File names are joined with a comma and a line break, so files a.pdf and
                    // b.pdf give "a.pdf,\nb.pdf". The description list keeps only non-blank
                    // comments. DeliveryType falls back to "-" when the document has none.
                    var report = new ProjectSupplierContractReportDto
                    {
                        ProjectName = project.ProjectName.ToUpper(),
                        ProjectRegion = project.Region?.Description?.ToUpper(),
                        ProjectBusinessUnit = project.TelnelorBusinessUnit?.Description?.ToUpper(),
                        ProjectStatus = project.EntityStatus.GetDescription(),
                        DocumentStatus = d.LegalDocumentStatus?.Description?.ToUpper(),
                        Status = d.Status.GetDescription(),
                        SupplierName = projectSupplier.Supplier.Name,
                        SupplierBusinessName = projectSupplier.Supplier?.BusinessName?.ToUpper(),
                        Folio = d.Folio?.ToUpper(),
                        LegalDocumentType = d.LegalDocumentType?.Description?.ToUpper(),
                        CurrencyType = d.CurrencyType?.ShortDescription?.ToUpper(),
                        Subtotal = d.SubTotal,
                        SubTotalMxn = d.SubTotalMxn,
                        SubTotalUsd = d.SubTotalUsd,
                        FilesName = string.Join(",\n", d.Files.Select((f) => f.FileName)),
                        FilesDescription = string.Join(",\n", d.Files.Where((f) => !string.IsNullOrWhiteSpace(f.Comments)).Select((f) => f.Comments)),
                        Notes = d.Notes,
                        IsRefundable = d.IsRefundable,
                        EstimatedStartDate = d.EstimatedStartDate,
                        EstimatedEndDate = d.EstimatedEndDate,
                        DeliveryType = d.DeliveryType?.Description.ToUpper() ?? "-"
                    };
                    return report;
                });

                Content.AddRange(contents);
            }
        }
    }

    public List<ProjectSupplierContractReportDto> Content { get; private set; }
}
