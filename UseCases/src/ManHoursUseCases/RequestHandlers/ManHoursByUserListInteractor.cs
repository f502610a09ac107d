/*
 * Lists the man-hours records that belong to the logged-in user's employee for one period and
 * passes them to the request's output port. It first looks up the user and rejects any that is
 * missing or deleted. Each record comes with its project and that project's business unit, and
 * with its employee entry and that entry's period. Any failure is rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Handle returns no value, so the result reaches the caller only through request.OutputPort.
    /// </summary>
    public class ManHoursByUserListInteractor : AsyncRequestHandler<ManHoursByUserListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ManHoursByUserListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ManHoursByUserListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Status Deleted is excluded here, so a user in that state is treated the same as
                // a missing one and is rejected.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Records are matched by the user's EmployeeId, not by the user id, and by period
                // through the employee entry.
                var manHoursList = await _repository.Search<ManHours>(
                    p => p.ManHoursEmployee.EmployeeId == loggedUser.EmployeeId && p.ManHoursEmployee.ManHoursPeriodId == request.ManHoursPeriodId,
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
                // This also catches the invalid-user exception thrown above, so that message ends
                // up as the second argument of the new exception.
                throw new GeneralException("Error al listar las horas hombres del colaborador", exc.Message);
            }
        }
    }
}
