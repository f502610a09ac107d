/*
 * Looks up one region by id through the read repository, treating soft-deleted rows as missing,
 * and hands it to the request's output port instead of returning it. Every failure, including the
 * not-found case, is rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.RequestHandlers;

public class RegionByIdInteractor : AsyncRequestHandler<RegionByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public RegionByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(RegionByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var region = await _repository.SingleOrDefault<Region>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );

            if (region is null)
            {
                throw new GeneralException("El registro no existe");
            }
            request.OutputPort.Handle(region);
        }
        catch (Exception ex)
        {
            // The not-found GeneralException thrown above is also caught here and rewrapped, so
            // callers see this generic message with the original text passed as the second
            // argument.
            throw new GeneralException("Error al seleccionar el registro", ex.Message);
        }

    }
}
