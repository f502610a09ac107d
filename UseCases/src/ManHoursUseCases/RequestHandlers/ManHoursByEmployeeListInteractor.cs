/*
 * Reads one employee's entries for one period and hands them to the request's output port without
 * returning a value. Both filter values come from the request. A period with no entries for that
 * employee yields an empty list rather than an error.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Lists one employee's time entries for one work period and pushes them to the request's
    /// output port; like the signed-in user's list, but for the employee named in the request.
    /// </summary>
    public class ManHoursByEmployeeListInteractor : AsyncRequestHandler<ManHoursByEmployeeListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ManHoursByEmployeeListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ManHoursByEmployeeListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both conditions go through ManHoursEmployee, so only entries under that
                // employee's row for the period match. The includes fill in each entry's project
                // with its business unit, and its ManHoursEmployee with the period, on the
                // returned entries.
                var manHoursList = await _repository.Search<ManHours>(
                    p => p.ManHoursEmployee.EmployeeId == request.EmployeeId && p.ManHoursEmployee.ManHoursPeriodId == request.ManHoursPeriodId,
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = d => d.Project,
                        ThenIncludes =
                        {
                            p => (p as Project).TelnelorBusinessUnit
                        }
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes =
                        {
                            e => (e as ManHoursEmployee).ManHoursPeriod
                        }
                    });

                request.OutputPort.Handle(manHoursList);
            }
            catch (Exception exc)
            {
                // Any failure is rethrown as a GeneralException, with the original message as its
                // second argument.
                throw new GeneralException("Error al listar las horas hombres del colaborador", exc.Message);
            }
        }
    }
}
