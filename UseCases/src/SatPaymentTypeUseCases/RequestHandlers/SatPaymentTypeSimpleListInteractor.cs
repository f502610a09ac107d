/*
 * Loads the active SAT payment type catalog entries through the read repository and delivers them
 * to the request's output port instead of returning them. Any failure is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.SatPaymentTypeUseCases.Requests;

namespace UseCases.SatPaymentTypeUseCases.RequestHandlers;
public class SatPaymentTypeSimpleListInteractor : AsyncRequestHandler<SatPaymentTypeSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public SatPaymentTypeSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(SatPaymentTypeSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Inactive entries are filtered out by the Status check; an empty result still reaches
            // the output port.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentType>(x => x.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Errors from the search or from OutputPort.Handle both land here, and only their
            // message text is kept.
            throw new GeneralException("Error al listar el catálogo de tipos de pagos del SAT", ex.Message);
        }
    }
}
