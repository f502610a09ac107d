/*
 * Fetches one currency type history entry by id, skipping entries marked Deleted, and passes
 * whatever the lookup returns to the request's output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;

public class CurrencyTypeHistoryByIdInteractor : AsyncRequestHandler<CurrencyTypeHistoryByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public CurrencyTypeHistoryByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(CurrencyTypeHistoryByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var res = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>(
                t => t.Id == request.Id 
                     && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );
            request.OutputPort.Handle(res);
        }
        catch (Exception e)
        {
            // Any error from the query or from the output port is rethrown as a GeneralException
            // that keeps the original message as detail.
            throw new GeneralException("Error al seleccionar el registro", e.Message);
        }
    }
}
