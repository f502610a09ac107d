/*
 * Lists the non-deleted rate history records for one currency code and hands them to the request's
 * output port instead of returning them. The code is compared to the short description as given,
 * without the lower-casing used by the other handlers. Errors are wrapped in a GeneralException
 * naming the code.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;
public class CurrencyTypeHistoryListInteractor(ITelnelorReadRepository repository) :
     AsyncRequestHandler<CurrencyTypeHistoryListInputPort>
{
    protected override async Task Handle(CurrencyTypeHistoryListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var history = await repository.Search<CurrencyTypeHistory>(
                t => t.ShortDescription == request.CurrencyCode && 
                t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            request.OutputPort.Handle(history);
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException($"Error al listar histórico para el tipo de moneda {request.CurrencyCode}", e.Message);
        }
    }
}
