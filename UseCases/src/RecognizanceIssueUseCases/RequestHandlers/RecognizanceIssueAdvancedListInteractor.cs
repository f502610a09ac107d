/*
 * Handles a MediatR request by reading every RecognizanceIssue whose RecognizanceId equals the
 * request's and handing that result to the request's own output port, so the handler itself
 * returns nothing. Any failure, including one thrown by the output port, is rethrown as a
 * GeneralException.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.RecognizanceIssueUseCases.Requests;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers
{
    /// <summary>
    /// Interactor del UseCase "Listar las RecognizanceIssue de una solicitud de reconocimiento".
    /// </summary>
    public class RecognizanceIssueAdvancedListInteractor : AsyncRequestHandler<RecognizanceIssueAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public RecognizanceIssueAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(RecognizanceIssueAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _repository.Search<RecognizanceIssue>(p => p.RecognizanceId == request.RecognizanceId);
 
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // Only ex.Message is passed on, so callers get the original text but not the
                // original exception object.
                throw new GeneralException("Error al listar las observaciones de la solicitud de reconocimiento", ex.Message);
            }
        }
    }
}
