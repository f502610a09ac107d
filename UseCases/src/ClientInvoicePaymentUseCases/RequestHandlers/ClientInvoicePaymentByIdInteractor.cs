/*
 * Fetches one client invoice payment by id, with its paid currency included, and passes it to the
 * request's output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace UseCases.ClientInvoicePaymentUseCases.RequestHandlers
{
    public class ClientInvoicePaymentByIdInteractor : AsyncRequestHandler<ClientInvoicePaymentByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientInvoicePaymentByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ClientInvoicePaymentByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Matches on the request's ClientInvoicePaymentId, read without change tracking.
                ClientInvoicePayment client = await _repository.SingleOrDefaultNoTracking<ClientInvoicePayment>(x => x.Id == request.ClientInvoicePaymentId,
                    new IncludeSpecificationBase<ClientInvoicePayment>(x => x.CurrencyPayed)

                    );
                // The handler returns nothing, so the result reaches the caller only through this
                // call.
                request.OutputPort.Handle(client);
            }
            catch (Exception ex)
            {
                // Failures from the lookup or the output port are wrapped, keeping the original as
                // the inner exception.
                throw new GeneralException("Error al consultar el registro", ex);
            }

        }
    }
}
