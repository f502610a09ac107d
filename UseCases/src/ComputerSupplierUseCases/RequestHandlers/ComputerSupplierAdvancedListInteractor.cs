/*
 * Answers the advanced supplier list request by loading every computer supplier whose status is
 * anything but Deleted, so inactive suppliers are included too. It hands the whole collection to
 * the request's output port instead of returning it from Handle.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.RequestHandlers;

public class ComputerSupplierAdvancedListInteractor : AsyncRequestHandler<ComputerSupplierAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ComputerSupplierAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ComputerSupplierAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.Search<ComputerSupplier>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            // Only the caught exception's message travels onward; its type and stack trace are not
            // kept in the new GeneralException.
            throw new GeneralException("Error al listar proveedores de computadora", ex.Message);
        }
    }
}
