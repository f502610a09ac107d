/*
 * Loads the active SAT payment method catalog entries through the read repository and hands them
 * to the request's output port; the handler itself returns no data. Any failure is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.SatPaymentMethodUseCases.Requests;

namespace UseCases.SatPaymentMethodUseCases.RequestHandlers;
public class SatPaymentMethodSimpleListInteractor : AsyncRequestHandler<SatPaymentMethodSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public SatPaymentMethodSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(SatPaymentMethodSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Entries that are not Active are left out; the search result goes to the output port
            // as is.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentMethod>(x => x.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // This catch wraps errors from both the search and OutputPort.Handle, passing on only
            // the original message text.
            throw new GeneralException("Error al listar el catálogo de métodos de pago del SAT", ex.Message);
        }
    }
}
