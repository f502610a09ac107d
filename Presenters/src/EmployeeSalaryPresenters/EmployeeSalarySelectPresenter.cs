/*
 * Selects one salary record by the id given at construction. It reports how much both salary
 * figures changed against the most recent earlier record and against the newest record at least a
 * year older. Content is always a fresh DTO. It is returned only partly filled when no record
 * matches the id, or when no earlier or year-old record exists.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.EmployeeSalaries;
using UseCases._Common.Ports;

namespace Presenters.EmployeeSalaryPresenters
{
    public class EmployeeSalarySelectPresenter : IPresenter<IEnumerable<EmployeeSalary>, EmployeeSalaryDto>
    {
        private readonly int _salaryId;

        public EmployeeSalarySelectPresenter(int salaryId)
        {
            _salaryId = salaryId;
        }

        public void Handle(IEnumerable<EmployeeSalary> response)
        {
            Content = new EmployeeSalaryDto();
            // Sorting newest first makes the later FirstOrDefault calls return the closest earlier
            // record; without it they would return whichever match came first in input order.
            var salaries = response.ToList().OrderByDescending(x => x.Updated).ToList();
            if (!salaries.Any())
                return;
            var salary = salaries.FirstOrDefault(x => x.Id == _salaryId);
            if (salary is null)
                return;
            Content.Id = salary.Id;
            Content.EmployeeId = salary.EmployeeId;
            Content.SalaryTelnelor = salary.SalaryTelnelor;
            Content.SalaryNorvatec = salary.SalaryNorvatec;
            Content.Updated = salary.Updated;
            // The comparison is strict, so a record with the same Updated as the selected one does
            // not count as the previous salary.
            var previousSalary = salaries.FirstOrDefault(x => x.Updated < Content.Updated);
            if (previousSalary is null)
                return;
            // Result is a fraction, not a percent: 1100 over a previous 1000 gives 0.1. A previous
            // salary of zero gives 0.
            Content.PreviousSalaryTelnelorPct = previousSalary.SalaryTelnelor == 0 ? 0 : (Content.SalaryTelnelor - previousSalary.SalaryTelnelor) / previousSalary.SalaryTelnelor;
            Content.PreviousSalaryNorvatecPct = previousSalary.SalaryNorvatec == 0 ? 0 : (Content.SalaryNorvatec - previousSalary.SalaryNorvatec) / previousSalary.SalaryNorvatec;
            // The cutoff is inclusive. If the selected salary's Updated is exactly one year after
            // another record's, that record qualifies. Because of the descending order, the newest
            // qualifying record is used.
            var lastYearSalary = salaries.FirstOrDefault(x => x.Updated <= Content.Updated.AddYears(-1));
            if (lastYearSalary is null)
                return;
            Content.LastYearSalaryTelnelorPct = lastYearSalary.SalaryTelnelor == 0 ? 0 : (Content.SalaryTelnelor - lastYearSalary.SalaryTelnelor) / lastYearSalary.SalaryTelnelor;
            Content.LastYearSalaryNorvatecPct = lastYearSalary.SalaryNorvatec == 0 ? 0 : (Content.SalaryNorvatec - lastYearSalary.SalaryNorvatec) / lastYearSalary.SalaryNorvatec;
        }

        public EmployeeSalaryDto Content { get; private set; }
    }
}
