/*
 * Looks up one unit by id among rows not marked deleted and passes it to the request's output
 * port. The handler returns nothing itself, so the result reaches the caller only through
 * OutputPort.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.RequestHandlers;
/// <summary>
/// Manejador de solicitud al repositorio para obtener un Telnelor por Id
/// </summary>
public class TelnelorUnitByIdInteractor : AsyncRequestHandler<Requests.TelnelorUnitByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public TelnelorUnitByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(Requests.TelnelorUnitByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Soft-deleted rows are excluded, so a unit whose status is Deleted behaves exactly
            // like one that never existed.
            TelnelorUnit? telnelor = await _repository.SingleOrDefault<TelnelorUnit>(t => t.Id == request.TelnelorUnitId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (telnelor is null)
            {
                throw new GeneralException("El registro no existe");
            }
            request.OutputPort.Handle(telnelor);
        }
        catch (Exception ex)
        {
            // Every failure lands here, including the not-found exception thrown above, and is
            // rewrapped with a generic message, passing the inner message as the second argument.
            throw new GeneralException("Error al seleccionar el registro", ex.Message);
        }
    }
}
