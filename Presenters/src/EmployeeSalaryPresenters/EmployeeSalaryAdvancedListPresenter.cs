/*
 * Builds a newest-first list of salary DTOs, each with its change against the closest older record
 * and against the latest record at least a year older. The input is copied and sorted once; every
 * entry then scans that sorted list, so the sort is what makes each FirstOrDefault return the
 * nearest match.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCasesDTOs.EmployeeSalaries;

namespace Presenters.EmployeeSalaryPresenters;

public class EmployeeSalaryAdvancedListPresenter : IPresenter<IEnumerable<EmployeeSalary>,
    List<EmployeeSalaryDto>>
{
    public List<EmployeeSalaryDto> Content { get; private set; }

    public void Handle(IEnumerable<EmployeeSalary> response)
    {
        Content = [];

        List<EmployeeSalary> salaries = [..response.ToList()];

        salaries = [..salaries.OrderByDescending(x => x.Updated)];

        // Empty input leaves Content as an empty list.
        if (!salaries.Any()) return;

        foreach (EmployeeSalary salary in salaries)
        {
            EmployeeSalaryDto salaryDto = new()
            {
                Id = salary.Id,
                SalaryTelnelor = salary.SalaryTelnelor,
                SalaryNorvatec = salary.SalaryNorvatec,
                Updated = salary.Updated
            };

            // Strictly older, so records with an equal timestamp don't count; with no match the
            // entry keeps only its own values.
            EmployeeSalary? previousSalary = salaries.FirstOrDefault(x => x.Updated < salaryDto.Updated);

            if (previousSalary is null)
            {
                Content.Add(salaryDto);
                continue;
            }

            // Change as a fraction of the older value: 1000 to 2000 gives 1; a zero older value
            // gives 0 instead of dividing.
            salaryDto.PreviousSalaryTelnelorPct = previousSalary.SalaryTelnelor == 0 ? 0 :
                (salaryDto.SalaryTelnelor - previousSalary.SalaryTelnelor) / previousSalary.SalaryTelnelor;

            salaryDto.PreviousSalaryNorvatecPct = previousSalary.SalaryNorvatec == 0 ? 0 : (salaryDto.SalaryNorvatec - previousSalary.SalaryNorvatec) / previousSalary.SalaryNorvatec;

            // Only reached when a previous record exists; a record 14 months older qualifies, one
            // 11 months older does not.
            EmployeeSalary? lastYearSalary =
                salaries.FirstOrDefault(x => x.Updated <= salaryDto.Updated.AddYears(-1));

            if (lastYearSalary is null)
            {
                Content.Add(salaryDto);
                continue;
            }

            salaryDto.LastYearSalaryTelnelorPct = lastYearSalary.SalaryTelnelor == 0 ? 0 :
                (salaryDto.SalaryTelnelor - lastYearSalary.SalaryTelnelor) / lastYearSalary.SalaryTelnelor;

            salaryDto.LastYearSalaryNorvatecPct = lastYearSalary.SalaryNorvatec == 0 ? 0 :
                (salaryDto.SalaryNorvatec - lastYearSalary.SalaryNorvatec) / lastYearSalary.SalaryNorvatec;

            Content.Add(salaryDto);
        }
    }
}
