/*
 * Finds the cancellation records whose re-bill invoice id equals the requested invoice id. It
 * loads each record's cancelled client invoice together with that invoice's detail lines, then
 * passes the list unchanged to the request's output port.
 */
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using POCOEntities = BELROREN.Domain.POCOEntities;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    public class ClientInvoiceCanceledListInteractor : AsyncRequestHandler<ClientInvoiceCanceledListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientInvoiceCanceledListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientInvoiceCanceledListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The id is compared against the nullable column; rows with no re-bill
                // id never match.
                var results = await _repository.Search<POCOEntities.ClientInvoice.ClientInvoiceCanceled>(
                    specification: (
                    p => p.ClientReInvoiceId == request.InvoiceId),
                    includes: new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceCanceled>[] {
                        new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceCanceled>
                        {
                            // The cast in the then-include tells it that the previous navigation
                            // yields a client invoice master, so that invoice's Details collection
                            // can be loaded.
                            Include = x => x.ClientInvoice,
                            ThenIncludes = {
                                (x) => (x as POCOEntities.ClientInvoice.ClientInvoiceMaster).Details,
                            }
                        },
                    });
                // When nothing matches, the output port receives the empty result from the search
                // and does not get an error.
                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // Any failure in the query or in the output port is rethrown as a GeneralException
                // that holds just the original message.
                throw new GeneralException("Error al listar las facturas canceladas", ex.Message);
            }
        }
    }
}
