/*
 * Fetches every unit whose status is Active and hands the list to the request's output port,
 * wrapping any failure in a GeneralException with a listing message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.RequestHandlers;

/// <summary>
/// Manejador de solicitud al repositorio para obtener todas los Telnelor
/// </summary>
public class TelnelorUnitSimpleListInteractor : AsyncRequestHandler<Requests.TelnelorUnitSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public TelnelorUnitSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(Requests.TelnelorUnitSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The filter is Status == Active, stricter than the by-id lookup's != Deleted, so a
            // unit in any status other than Active and Deleted can be found by id but is left out
            // of this list.
            List<TelnelorUnit> Telnelors = await _repository.Search<TelnelorUnit>(t => t.Status == GeneralStatusEnum.Active);
            request.OutputPort.Handle(Telnelors);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los esquemas", ex.Message);
        }
    }
}
