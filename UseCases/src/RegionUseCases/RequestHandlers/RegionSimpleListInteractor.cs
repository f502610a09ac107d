/*
 * Lists regions for simple selection: it searches for regions whose status is Active and passes
 * the result to the request's output port; any failure becomes a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.RequestHandlers;

public class RegionSimpleListInteractor : AsyncRequestHandler<RegionSimpleListInputPort>
{
    private readonly ITelnelorRepository _repository;

    public RegionSimpleListInteractor(ITelnelorRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(RegionSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Filtering on Active, unlike the other region handlers that exclude only Deleted,
            // leaves out every status other than Active.
            var regions = await _repository.Search<Region>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active
            );
            request.OutputPort.Handle(regions);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar las regiones", ex.Message);
        }

    }
}
