/*
 * Looks up one recognizance cancellation by the pair of recognizance id and client invoice id from
 * the request. It loads the cancellation's recognizance together with that recognizance's currency
 * type, project and client business, then hands the entity to the output port carried on the
 * request. The handler returns nothing itself, so callers read the result through that port. Every
 * failure inside the lookup, including a missing record, leaves as a GeneralException with the
 * selection error text.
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
    /// MediatR handler for a request that has no response value; the request type must carry the
    /// OutputPort that receives the found entity.
    /// </summary>
    public class RecognizanceCancellationByIdInteractor : AsyncRequestHandler<RecognizanceCancellationByIdInputPort>
    {
        /// <summary>
        /// Read-only repository injected through the constructor and used once per Handle call for
        /// the single lookup.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public RecognizanceCancellationByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected async override Task Handle(RecognizanceCancellationByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both ids must match, so a cancellation under the right recognizance but another
                // invoice is not found. Each include specification names Recognizance again
                // because each one carries a single then-include chain, and the lambdas cast to
                // Recognizance to reach CurrencyType, Project and ClientBusiness.
                var recognizanceCancellation = await _repository.SingleOrDefault<RecognizanceCancellation>(p => p.RecognizanceId == request.RecognizanceId && p.ClientInvoiceId == request.InvoiceId,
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
                                                                                                             },
                                                                                                             new IncludeSpecificationBase<RecognizanceCancellation>
                                                                                                             {
                                                                                                                 Include = p => p.Recognizance,
                                                                                                                 ThenIncludes =
                                                                                                                 {
                                                                                                                     p => (p as Recognizance).ClientBusiness
                                                                                                                 }
                                                                                                             });

                // A null result from SingleOrDefault is taken to mean no matching record, and the
                // output port is not called in that case.
                if (recognizanceCancellation is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Receives the entity with its loaded navigation data; an exception raised by the
                // port is also caught below.
                request.OutputPort.Handle(recognizanceCancellation);
            }
            catch (Exception ex)
            {
                // Catches everything from the try, including the not-found GeneralException thrown
                // above, so callers see this selection error, with the inner exception's message
                // passed as the second argument.
                throw new GeneralException("Error al seleccionar la cancelación del reconocimiento", ex.Message);
            }
        }
    }
}
