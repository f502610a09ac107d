/*
 * Fetches one computer supplier by the request's Id, ignoring suppliers marked Deleted, and passes
 * it to the request's output port; Handle itself returns no value.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.RequestHandlers;

public class ComputerSupplierSelectByIdInteractor : AsyncRequestHandler<ComputerSupplierSelectByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ComputerSupplierSelectByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    
    protected override async Task Handle(ComputerSupplierSelectByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.SingleOrDefault<ComputerSupplier>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            // A missing or Deleted supplier throws, so the output port is only called with a found
            // record. That error is then rewrapped by the catch below, which keeps its message.
            if (result == null)
            {
                throw new GeneralException("El registro no existe");
            }
            
            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al seleccionar el registro", ex.Message);
        }
    }
}
