/*
 * Lists the cancellations recorded against one recognizance for a MediatR request and pushes them
 * to the request's output port instead of returning them. Loading and presenting share one try
 * block, so a failure in either surfaces as the same error.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers;

public class RecognizanceCancellationByRecognizanceListInteractor : AsyncRequestHandler<RecognizanceCancellationByRecognizanceListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public RecognizanceCancellationByRecognizanceListInteractor(
        ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(RecognizanceCancellationByRecognizanceListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Recognizance is included twice, once for its currency type and once for its project,
            // so that both related entities are loaded with each cancellation.
            List<RecognizanceCancellation> items = await _repository.Search(p => p.RecognizanceId == request.RecognizanceId,
                new IncludeSpecificationBase<RecognizanceCancellation>[]
                {
                    new (p => p.ClientInvoice),
                    new() { 
                        Include = p => p.Recognizance, 
                        ThenIncludes = { p => (p as Recognizance).CurrencyType } 
                    },
                    new() { 
                        Include = p => p.Recognizance, 
                        ThenIncludes = { p => (p as Recognizance).Project } 
                    }
                }
            );

            // The list may be empty when no cancellations match.
            request.OutputPort.Handle(items);
        }
        catch (Exception e)
        {
            // Only the original message string is passed on, not the exception object itself.
            throw new GeneralException("Error al listar las cancelaciones del reconocimiento", e.Message);
        }
    }
}
