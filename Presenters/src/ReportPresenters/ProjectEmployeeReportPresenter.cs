/*
 * Builds a staff report with one row per staff assignment on each project, pairing the project's
 * columns with the employee's details and the assignment's dates, percentages, position and work
 * modality. Handle replaces Content with a new list and then sorts it by project name, so Content
 * is only meaningful after Handle runs.
 */
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;

namespace Presenters.ReportPresenters;

public class ProjectEmployeeReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectEmployeeReportDto>>
{
    public void Handle(IEnumerable<Project> response)
    {
        Content = [];

        foreach (var project in response)
        {
            // Projects with an empty StaffList add no rows. Client and Employee are read without
            // null checks, while extension, unit and deregistration data fall back to null; the
            // relocation text is shown only for a Relocated modality and is otherwise an empty
            // string.
            Content.AddRange(project.StaffList.Select(p => new ProjectEmployeeReportDto
            {
                Client = project.Client.Name.ToUpper(),
                ProjectName = project.ProjectName.ToUpper(),
                Status = project.EntityStatus.GetDescription(),
                StartDate = project.StartDate,
                StartDateFormatted = project.StartDate.ToString("yyy-MM-dd"),
                EndDate = project.EstimatedEndDate,
                EndDateFormatted = project.EstimatedEndDate.ToString("yyy-MM-dd"),
                DateAwarded = project.DateAwarded,
                DateAwardedFormatted = project.DateAwarded?.ToString("yyy-MM-dd"),
                Employee = p.Employee.FullName.ToUpper(),
                Scheme = p.Employee.EmployeeExtension?.TelnelorUnit?.SimpleViewName?.ToUpper(),
                Relocation = p.ProjectWorkModality == WorkModalityEnum.Relocated
                    ? p.Employee.EmployeeExtension?.Relocation?.ToUpper()
                    : "",
                EmployeeStatus = p.Employee.Status.GetDescription(),
                HireDate = p.Employee.EmployeeExtension?.EntryDate,
                HireDateFormatted = p.Employee.EmployeeExtension?.EntryDate.ToString("yyy-MM-dd"),
                CwHiredDate = p.Employee.EmployeeExtension?.PayrollMoveDate,
                CwHiredDateFormatted = p.Employee.EmployeeExtension?.PayrollMoveDate?.ToString("yyy-MM-dd"),
                UnregisteredDate = p.Employee.DeregisteredEmployee?.DeregisterDate,
                UnregisteredDateFormatted = p.Employee.DeregisteredEmployee?.DeregisterDate.ToString("yyy-MM-dd"),
                ProjectRegion = project.Region?.Description.ToUpper(),
                ProjectBusinessUnit = project.TelnelorBusinessUnit?.Description.ToUpper(),
                FromDate = p.FromDate,
                FromDateFormatted = p.FromDate.ToString("yyy-MM-dd"),
                ToDate = p.ToDate,
                ToDateFormatted = p.ToDate.ToString("yyy-MM-dd"),
                WorkingPct = p.WorkingPct,
                ClientCostPct = p.ClientCostPct,
                Position = p.Position.GetDescription(),
                WorkModality = p.ProjectWorkModality.GetDescription()
            }));
        }

        // OrderBy is a stable sort, so rows of one project keep their staff-list order, and
        // projects that share the same uppercased name end up adjacent in their input order.
        Content = Content.OrderBy(p => p.ProjectName).ToList();
    }
    
    public List<ProjectEmployeeReportDto> Content { get; private set; }
}
