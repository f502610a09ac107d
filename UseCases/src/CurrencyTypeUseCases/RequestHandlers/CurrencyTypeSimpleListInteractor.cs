/*
 * Hands every currency type whose status is Active to the request's output port, so records in any
 * other status are left out, not only deleted ones. Failures are wrapped in a GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;
public class CurrencyTypeSimpleListInteractor(ITelnelorReadRepository repository) :
     AsyncRequestHandler<CurrencyTypeSimpleListInputPort>
{
    protected override async Task Handle(CurrencyTypeSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var currencyType = await repository.Search<CurrencyType>( t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(currencyType);
        }
        catch (Exception e)
        {
            throw new BELROREN.Domain.Exceptions.GeneralException("Error al listar los tipos de monedas", e.Message);
        }
    }
}
