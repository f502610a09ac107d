/*
 * Reduces salary records to one DTO for the newest record, with its change against the nearest
 * older record and against the latest record at least a year older, using the same rules as the
 * list presenter.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCasesDTOs.EmployeeSalaries;

namespace Presenters.EmployeeSalaryPresenters;

public class EmployeeSalaryCurrentPresenter : IPresenter<IEnumerable<EmployeeSalary>, EmployeeSalaryDto>
{
    public EmployeeSalaryDto Content { get; private set; }

    public void Handle(IEnumerable<EmployeeSalary> response)
    {
        // Content is replaced on every call; with empty input it stays a DTO with default values.
        Content = new EmployeeSalaryDto();

        List<EmployeeSalary> salaries = [..response.ToList()];

        salaries = [..salaries.OrderByDescending(x => x.Updated)];

        if (!salaries.Any()) return;

        Content.Id = salaries.First().Id;
        Content.SalaryTelnelor = salaries.First().SalaryTelnelor;
        Content.SalaryNorvatec = salaries.First().SalaryNorvatec;
        Content.Updated = salaries.First().Updated;

        // The list is newest first, so this is the closest strictly older record; without one only
        // the current values are set.
        EmployeeSalary? previousSalary = salaries.FirstOrDefault(x => x.Updated < Content.Updated);

        if (previousSalary is null) return;

        Content.PreviousSalaryTelnelorPct = previousSalary.SalaryTelnelor == 0 ? 0 :
            (Content.SalaryTelnelor - previousSalary.SalaryTelnelor) / previousSalary.SalaryTelnelor;

        Content.PreviousSalaryNorvatecPct = previousSalary.SalaryNorvatec == 0 ? 0 :
            (Content.SalaryNorvatec - previousSalary.SalaryNorvatec) / previousSalary.SalaryNorvatec;

        EmployeeSalary? lastYearSalary =
            salaries.FirstOrDefault(x => x.Updated <= Content.Updated.AddYears(-1));

        // With no record a year back, the previous-change fields stay set and the year fields keep
        // their defaults.
        if (lastYearSalary is null) return;

        Content.LastYearSalaryTelnelorPct = lastYearSalary.SalaryTelnelor == 0 ? 0 :
            (Content.SalaryTelnelor - lastYearSalary.SalaryTelnelor) / lastYearSalary.SalaryTelnelor;

        Content.LastYearSalaryNorvatecPct = lastYearSalary.SalaryNorvatec == 0 ? 0 :
            (Content.SalaryNorvatec - lastYearSalary.SalaryNorvatec) / lastYearSalary.SalaryNorvatec;
    }
}
