/*
 * Reads, through the read repository, every exit record whose employee is in Deregistered status.
 * It loads the related exit type, business unit and unit in one search and passes the whole list
 * to the output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

/// <summary>
/// Lists the exit records of the employees whose status is Deregistered, with the employee's
/// business unit and unit and the exit type the list shows.
/// </summary>
public class DeregisteredEmployeeListInteractor : AsyncRequestHandler<DeregisteredEmployeeListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public DeregisteredEmployeeListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(DeregisteredEmployeeListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The filter reads the employee's status, not the exit record's, and an employee with
            // several exit records appears once per record. The second and third specifications
            // repeat the Employee and EmployeeExtension steps because each ends at a different
            // entity, BusinessUnit or TelnelorUnit.
            List<DeregisteredEmployee> deregistered = await _repository.Search<DeregisteredEmployee>(
                d => d.Employee!.Status == EmployeeStatusEnum.Deregistered,
                new IncludeSpecificationBase<DeregisteredEmployee>(d => d.DeregisterType!),
                new IncludeSpecificationBase<DeregisteredEmployee>
                {
                    Include = d => d.Employee!,
                    ThenIncludes =
                    {
                        e => (e as Employee)!.EmployeeExtension,
                        ee => (ee as EmployeeExtension)!.BusinessUnit
                    }
                },
                new IncludeSpecificationBase<DeregisteredEmployee>
                {
                    Include = d => d.Employee!,
                    ThenIncludes =
                    {
                        e => (e as Employee)!.EmployeeExtension,
                        ee => (ee as EmployeeExtension)!.TelnelorUnit
                    }
                });

            // No matches gives an empty list, which still goes to the port; nothing here treats an
            // empty result as an error.
            request.OutputPort.Handle(deregistered);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los colaboradores dados de baja", ex.Message);
        }
    }
}
