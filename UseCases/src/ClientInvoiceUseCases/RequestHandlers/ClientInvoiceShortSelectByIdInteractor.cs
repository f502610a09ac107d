/*
 * Loads one client invoice by its id, along with its cancellation data, the re-invoice linked to
 * that cancellation and the requesting employee, and hands it to the output port carried by the
 * request. The handler returns no value: the invoice reaches the caller only through
 * OutputPort.Handle, and every failure leaves as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler for a request that has no response type, so all results go through the
    /// request's output port.
    /// </summary>
    public class ClientInvoiceShortSelectByIdInteractor : AsyncRequestHandler<ClientInvoiceShortSelectByIdInputPort>
    {
        /// <summary>
        /// Read-only repository injected by the constructor and used for the single lookup below.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ClientInvoiceShortSelectByIdInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(ClientInvoiceShortSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Three include specifications are passed. The first two both start at
                // CanceledInfo and ClientReInvoice, then go on to the re-invoice's CanceledInfo or
                // RequestedByEmployee. The third loads the master's own RequestedByEmployee. The
                // as casts with ! let each lambda name members of the type reached at that step.
                ClientInvoiceMaster? invoiceMaster = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId,
                                                                                                    new IncludeSpecificationBase<ClientInvoiceMaster>
                                                                                                    {
                                                                                                        Include = p => p.CanceledInfo,
                                                                                                        ThenIncludes =
                                                                                                        {
                                                                                                            x => (x as ClientInvoiceCanceled)!.ClientReInvoice,
                                                                                                            x => (x as ClientInvoiceMaster)!.CanceledInfo
                                                                                                        }
                                                                                                    },
                                                                                                    new IncludeSpecificationBase<ClientInvoiceMaster>
                                                                                                    {
                                                                                                        Include = p => p.CanceledInfo,
                                                                                                        ThenIncludes =
                                                                                                        {
                                                                                                            x => (x as ClientInvoiceCanceled)!.ClientReInvoice,
                                                                                                            x => (x as ClientInvoiceMaster)!.RequestedByEmployee
                                                                                                        }
                                                                                                    },
                                                                                                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.RequestedByEmployee));

                // SingleOrDefault yields null when no invoice has the id, and this turns that into
                // an exception instead of a null handed to the output port.
                if (invoiceMaster is null)
                    throw new GeneralException("El registro no existe");

                // Runs only once an invoice was found, so the output port never receives null from
                // this handler.
                request.OutputPort.Handle(invoiceMaster);
            }
            catch (Exception ex)
            {
                // This also catches the not-found exception thrown above, so callers see this
                // outer message with the inner message passed as the second argument.
                throw new GeneralException("Error al consultar la factura", ex.Message);
            }
        }
    }
}
