/*
 * Maps each project to one row with its dates, region, business unit and upper-cased address
 * parts. The list is stored in Content, which every Handle call replaces.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class ProjectAddressReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectAddressReportDto>>
{
    public void Handle(IEnumerable<Project> response)
    {
        // Region and TelnelorBusinessUnit may be null, but when present their Description must not
        // be, since ToUpper is called on it directly. Colony comes from Location.District, and the
        // country is shown by its abbreviation. DateAwarded is the only nullable date, so only its
        // formatted copy can be null.
        Content = response
            .Select(p => new ProjectAddressReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                Street = p.Location?.Street?.ToUpper(),
                Ext = p.Location?.Ext?.ToUpper(),
                Int = p.Location?.Int?.ToUpper(),
                Colony = p.Location?.District?.ToUpper(),
                City = p.Location?.City?.ToUpper(),
                State = p.Location?.State?.ToUpper(),
                Country = p.Location?.Country?.Abbrev?.ToUpper(),
                ZipCode = p.Location?.ZipCode?.ToUpper()
            })
            .ToList();
    }

    public List<ProjectAddressReportDto> Content { get; private set; }
}
