/*
 * Lists every payment recorded against one client invoice, with each payment's paid currency
 * included and change tracking off. The list is passed to the request's output port rather than
 * returned. Any failure in the query or in the output port is rewrapped as a GeneralException
 * carrying a listing error message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.RequestHandlers
{
    public class ClientInvoicePaymentListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ClientInvoicePaymentListInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(ClientInvoicePaymentListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var payments = await _repository.SearchNoTracking<ClientInvoicePayment>(x => x.ClientInvoiceId == request.ClientInvoiceId, new IncludeSpecificationBase<ClientInvoicePayment>(x => x.CurrencyPayed));

                request.OutputPort.Handle(payments);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar los pagos.", ex);
            }
        }
    }
}
