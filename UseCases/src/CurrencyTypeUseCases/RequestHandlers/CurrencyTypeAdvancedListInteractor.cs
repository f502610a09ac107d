/*
 * Lists the currency types that are not marked Deleted and passes them to the output port carried
 * by the request, so the handler itself returns no value.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;

public class CurrencyTypeAdvancedListInteractor : AsyncRequestHandler<CurrencyTypeAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public CurrencyTypeAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(CurrencyTypeAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var res = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(
                t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );
            request.OutputPort.Handle(res);
        }
        catch (Exception e)
        {
            // Any failure, including one raised inside the output port, is wrapped so callers see
            // a single exception type that carries the original message.
            throw new GeneralException("Error al listar los tipos de moneda", e.Message);
        }
    }
}
