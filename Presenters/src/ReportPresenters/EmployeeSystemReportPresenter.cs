/*
 * Maps each employee to one row of account and profile data and stores the list in Content, which
 * every Handle call replaces.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class EmployeeSystemReportPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeSystemReportDto>>
{
    public void Handle(IEnumerable<Employee> response)
    {
        // ExtraProfile joins the extra profile descriptions with a comma and a line break, so no
        // extra profiles gives an empty string. FullName must be non-null.
        Content = response
            .Select(p => new EmployeeSystemReportDto
            {
                FullName = p.FullName.ToUpper(),
                BusinessUnit = p.EmployeeExtension?.BusinessUnit?.Description?.ToUpper(),
                Scheme = p.EmployeeExtension?.TelnelorUnit?.CommercialName?.ToUpper(),
                Status = p.Status.GetDescription(),
                Username = p.UserAccount?.Username,
                Profile = p.Profile?.Description?.ToUpper(),
                ExtraProfile = string.Join(",\n", p.ExtraProfiles.Select(ep => ep.Profile?.Description?.ToUpper()))
            })
            .ToList();
    }

    public List<EmployeeSystemReportDto> Content { get; private set; }
}
