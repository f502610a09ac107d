/*
 * Lists only suppliers whose status is exactly Active and hands them to the output port. Unlike
 * the advanced list, suppliers with any other non-Deleted status are left out.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.RequestHandlers;

public class ComputerSupplierSimpleListInteractor : AsyncRequestHandler<ComputerSupplierSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ComputerSupplierSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    
    protected override async Task Handle(ComputerSupplierSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.Search<ComputerSupplier>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            // The repository error is replaced by a GeneralException that keeps only the original
            // message.
            throw new GeneralException("Error al listar los proveedores de PC/Laptop", ex.Message);
        }
    }
}
