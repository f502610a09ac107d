/*
 * Loads the active supplier delivery type entries through the read repository and passes them to
 * the request's output port, which receives the result in place of a return value. Any failure is
 * rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.SupplierDeliveryTypeUseCases.Requests;

namespace UseCases.SupplierDeliveryTypeUseCases.RequestHandlers;
public class SupplierDeliveryTypeSimpleListInteractor: AsyncRequestHandler<SupplierDeliveryTypeSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public SupplierDeliveryTypeSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(SupplierDeliveryTypeSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only entries whose Status is Active are kept, and the result is forwarded to the
            // output port as is.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.SupplierDeliveryType>(x => x.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Here the caught exception object itself is passed to GeneralException, not just its
            // message. This covers failures from both the search and OutputPort.Handle.
            throw new GeneralException("Error al listar los tipos de entrega de proveedor", ex);
        }
    }
}
