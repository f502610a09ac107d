/*
 * Lists every country whose status is not Deleted through the read-only repository and hands the
 * result to the request's output port instead of returning it. Any failure is rethrown as a
 * GeneralException carrying the inner message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers;

public class CountryAdvancedListInteractor: AsyncRequestHandler<CountryAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public CountryAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(CountryAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var items = await _repository.Search<Country>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            // The handler returns nothing, so callers read the list from the output port.
            request.OutputPort.Handle(items!);
        }
        catch (Exception ex) 
        {
            throw new GeneralException("Error al listar paises", ex.Message);
        }
    }
}
