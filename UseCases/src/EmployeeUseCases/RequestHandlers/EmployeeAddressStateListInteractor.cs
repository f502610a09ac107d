/*
 * Loads the employees that have an extension and are not Deleted. It reduces their address states
 * to trimmed, non-blank values with case-insensitive repeats removed, and passes that sequence to
 * the output port.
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
/// Lists, once each, the states written in the addresses of the employees that are not deleted.
/// Blank states are left out; the presenter sorts the list.
/// </summary>
public class EmployeeAddressStateListInteractor : AsyncRequestHandler<EmployeeAddressStateListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeAddressStateListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(EmployeeAddressStateListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            List<Employee> employees = await _repository.Search<Employee>(
                p => p.EmployeeExtension != null && p.Status != EmployeeStatusEnum.Deleted,
                new IncludeSpecificationBase<Employee>(e => e.EmployeeExtension!));

            // Trimming comes before the blank test and the comparison, so " Jalisco", "jalisco"
            // and null give one entry, "Jalisco", the first spelling met. The result is a deferred
            // query over the loaded list, run when the port enumerates it.
            var states = employees
                .Select(e => e.EmployeeExtension!.Address?.State?.Trim())
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .Select(s => s!)
                .Distinct(StringComparer.OrdinalIgnoreCase);

            request.OutputPort.Handle(states);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los estados de los domicilios de los colaboradores", ex.Message);
        }
    }
}
