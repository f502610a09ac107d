/*
 * Lists the recognizance cancellations that belong to the client invoice id in the request. It
 * loads each one's client invoice and its recognizance, with that recognizance's currency type and
 * project, and passes the collection to the output port carried on the request. Unlike the single
 * lookup by id, it loads no client business and makes no missing-data check, so an empty result
 * goes to the port as it is. Any failure is rethrown as a GeneralException with the listing error
 * text.
 */
using System.Linq.Expressions;
using MediatR;
using BELROREN.Domain.Interfaces;
using UseCases.RecognizanceCancellationUseCases.Requests;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Exceptions;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value; the result only leaves through request.OutputPort,
    /// which must be set before the request is sent.
    /// </summary>
    public class RecognizanceCancellationByInvoiceListInteractor : AsyncRequestHandler<RecognizanceCancellationByInvoiceListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public RecognizanceCancellationByInvoiceListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Runs one repository search and forwards its result; the only state kept between calls is
        /// the injected repository.
        /// </summary>
        protected async override Task Handle(RecognizanceCancellationByInvoiceListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Filters only on ClientInvoiceId. ClientInvoice is loaded through the constructor
                // form of the specification. Recognizance is named twice so that each spec can add
                // one then-include, cast to Recognizance, for CurrencyType and for Project.
                var recognizanceCancellations = await _repository.Search<RecognizanceCancellation>(p => p.ClientInvoiceId == request.InvoiceId, new IncludeSpecificationBase<RecognizanceCancellation>(p => p.ClientInvoice),
                                                                                                                                                 new IncludeSpecificationBase<RecognizanceCancellation>
                                                                                                                                                 {
                                                                                                                                                     Include = p => p.Recognizance,
                                                                                                                                                     ThenIncludes =
                                                                                                                                                     {
                                                                                                                                                         p => (p as Recognizance).CurrencyType
                                                                                                                                                     }
                                                                                                                                                 },
                                                                                                                                                 new IncludeSpecificationBase<RecognizanceCancellation>
                                                                                                                                                 {
                                                                                                                                                     Include = p => p.Recognizance,
                                                                                                                                                     ThenIncludes =
                                                                                                                                                     {
                                                                                                                                                         p => (p as Recognizance).Project
                                                                                                                                                     }
                                                                                                                                                 });
                // The search result is handed over unchanged; the port decides how to present an
                // empty result.
                request.OutputPort.Handle(recognizanceCancellations);
            }
            catch (Exception ex)
            {
                // Wraps any exception from the search or the output port, keeping only its message
                // as the second argument.
                throw new GeneralException("Error al listar cancelaciones de reconocimientos", ex.Message);
            }
        }
    }
}
