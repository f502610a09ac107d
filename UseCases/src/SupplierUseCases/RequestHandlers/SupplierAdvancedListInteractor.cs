/*
 * Handles the advanced supplier list request through MediatR: it reads every supplier whose status
 * is not Inactive, loads each one's SupplierCategory, and passes the list to the request's output
 * port. Any failure is rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.SupplierUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using MediatR;

namespace UseCases.SupplierUseCases.RequestHandlers;

/// <summary>
/// Listado interactor
/// </summary>
public class SupplierAdvancedListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<SupplierAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    /// <summary>
    /// Metodo para el listado
    /// </summary>
    protected override async Task Handle(SupplierAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            List<Supplier> active = await _repository.Search<Supplier>(
                t => t.Status != GeneralStatusEnum.Inactive,
                new IncludeSpecificationBase<Supplier>[] { new IncludeSpecificationBase<Supplier>(x => x.SupplierCategory) });
            
            request.OutputPort.Handle(active);
        }
        catch (Exception error)
        {
            // Wraps any exception, including one raised by the output port, so callers get a
            // GeneralException whose detail is only the original message.
            throw new GeneralException("Error al listar los proveedores", error.Message);
        }
    }
}
