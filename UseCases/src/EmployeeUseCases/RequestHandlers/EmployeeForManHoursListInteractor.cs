/*
 * Checks that the signed-in user exists and is not Deleted. It then lists employees with an
 * extension whose status is Active, TemporalActive or Deregistered, loading job title and business
 * unit, and passes the list to the output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

/// <summary>
/// Lists the employees that can hold man-hours (active, temporarily active or deregistered), with
/// the job title and business unit the list shows. The signed-in user must exist.
/// </summary>
public class EmployeeForManHoursListInteractor : AsyncRequestHandler<EmployeeForManHoursListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeForManHoursListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(EmployeeForManHoursListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The user is read without includes and only gates the call; nothing in the list
            // depends on who asks.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted);

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Deregistered employees stay in the list while Deleted ones and any other status are
            // left out, so an employee who has left still shows. The two specifications share the
            // EmployeeExtension step.
            List<Employee> employees = await _repository.Search<Employee>(
                p => p.EmployeeExtension != null &&
                    (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive || p.Status == EmployeeStatusEnum.Deregistered),
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.EmployeeExtension,
                    ThenIncludes = { e => (e as EmployeeExtension)!.EmployeeJobTitle }
                },
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.EmployeeExtension,
                    ThenIncludes = { e => (e as EmployeeExtension)!.BusinessUnit }
                });

            request.OutputPort.Handle(employees);
        }
        catch (Exception ex)
        {
            // The invalid-user error is caught too and reaches the caller as the general listing
            // error.
            throw new GeneralException("Error al listar los colaboradores para HH", ex.Message);
        }
    }
}
