/*
 * Searches the read repository for employees that have an extension and are not in Deleted status,
 * loading the extension's business unit and unit, and passes the list to the output port.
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
/// Lists every employee that is not deleted, with the business unit and unit the list shows.
/// </summary>
public class EmployeeAdvancedListInteractor : AsyncRequestHandler<EmployeeAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(EmployeeAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Employees without an extension are left out even when active. The two specifications
            // share the EmployeeExtension step and end at BusinessUnit and TelnelorUnit
            // respectively.
            List<Employee> employees = await _repository.Search<Employee>(
                p => p.EmployeeExtension != null && p.Status != EmployeeStatusEnum.Deleted,
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.EmployeeExtension,
                    ThenIncludes = { e => (e as EmployeeExtension)!.BusinessUnit }
                },
                new IncludeSpecificationBase<Employee>
                {
                    Include = e => e.EmployeeExtension,
                    ThenIncludes = { e => (e as EmployeeExtension)!.TelnelorUnit }
                });

            request.OutputPort.Handle(employees);
        }
        catch (Exception ex)
        {
            // Failures, including ones from the output port, come out as the general listing error
            // with the inner message.
            throw new GeneralException("Error al listar los colaboradores", ex.Message);
        }
    }
}
