/*
 * Fetches man-hour entries still awaiting approval and passes them to the request's output port. A
 * single repository search filters entries by their period and employee, and asks the repository
 * to include the project's business unit leader and the employee's business unit admin. Any
 * failure is rethrown as a GeneralException carrying the inner message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;

using UseCases.ManHoursUseCases.Requests;

using System.Linq.Expressions;

namespace UseCases.ManHoursUseCases.RequestHandlers;
public class ManHoursPendingForApprovalInteractor : AsyncRequestHandler<ManHoursPendingForApprovalInputPort>
{
    #region Atributes and constructor
    /// <summary>
    /// Assigned only in the constructor.
    /// </summary>
    readonly ITelnelorReadRepository _repository;
    public ManHoursPendingForApprovalInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    #endregion

    #region Main Methods
    protected override async Task Handle(ManHoursPendingForApprovalInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // An entry qualifies when its period is open, its employee can register hours, its
            // status number is at most the period's review step, and that step is below 3. For
            // example, with ReviewStep 1, statuses converting to 0 or 1 match, while 2 is
            // excluded.
            var approvals = await _repository.Search<ManHours>(
                p => p.ManHoursEmployee.ManHoursPeriod.Closed == false
                && p.ManHoursEmployee.CanRegisterHH
                && Convert.ToInt32(p.Status) <= p.ManHoursEmployee.ManHoursPeriod.ReviewStep
                && p.ManHoursEmployee.ManHoursPeriod.ReviewStep < 3,
                new IncludeSpecificationBase<ManHours>[]
                {
                    new IncludeSpecificationBase<ManHours>
                    {
                         // Each ThenIncludes lambda casts to the type reached by the step before
                         // it, so the order must follow the path: project, its business unit, then
                         // that unit's leader.
                         Include = m => m.Project,
                        ThenIncludes =
                        {
                            p => (p as Project).TelnelorBusinessUnit,
                            p => (p as TelnelorBusinessUnit).Leader,

                        }
                    },
                                        new IncludeSpecificationBase<ManHours>
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes =
                        {
                            e => (e as ManHoursEmployee).ManHoursPeriod,
                        }
                    },
                                        new IncludeSpecificationBase<ManHours>
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes =
                        {
                            e => (e as ManHoursEmployee).Employee,
                            e => (e as Employee).EmployeeExtension,
                            e => (e as EmployeeExtension).BusinessUnit,
                            p => (p as TelnelorBusinessUnit).EmployeeAdmin
                        }
                    }
                }
                );
            // The handler returns nothing; results reach the caller only through the output port.
            request.OutputPort.Handle(approvals);
        }
        catch (Exception ex)
        {
            // Only the inner message is kept, so failures from the search or the output port both
            // surface as this GeneralException.
            throw new GeneralException("Error al obtener el listado", ex.Message);
        }
    }

    #endregion
}
