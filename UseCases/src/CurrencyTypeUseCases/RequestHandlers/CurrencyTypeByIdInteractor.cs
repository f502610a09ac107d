/*
 * Looks up one currency type by id without change tracking, ignoring soft-deleted rows, and passes
 * the result to the request's output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;

public class CurrencyTypeByIdInteractor : AsyncRequestHandler<CurrencyTypeByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public CurrencyTypeByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(CurrencyTypeByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Soft-deleted rows are filtered out here, so a caller cannot tell a deleted record
            // from an id that never existed; whatever the lookup returns, including an empty
            // result, goes straight to the output port.
            var res = await _repository.SingleOrDefaultNoTracking<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(
                t => t.Id == request.Id 
                     && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );
            request.OutputPort.Handle(res);
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al seleccionar el registro", e.Message);
        }
    }
}
