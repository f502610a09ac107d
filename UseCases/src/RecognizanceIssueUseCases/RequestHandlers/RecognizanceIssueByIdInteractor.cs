/*
 * Fetches one RecognizanceIssue by id from the read repository and hands it to the request's
 * output port, because the handler itself returns no value.
 */
using MediatR;
using UseCases.RecognizanceIssueUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers;

public class RecognizanceIssueByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<RecognizanceIssueByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(RecognizanceIssueByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            RecognizanceIssue? recognizanceIssue = await _repository.SingleOrDefault<RecognizanceIssue>(p => p.Id == request.Id);
            if (recognizanceIssue == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The caller must set OutputPort before sending the request; if it is null, the call
            // throws and the catch below wraps that failure.
            request.OutputPort!.Handle(recognizanceIssue);
        }
        catch (Exception e)
        {
            // Every failure, including the not-found exception thrown above, is caught here and
            // rethrown as one GeneralException, with the original message passed as the second
            // argument.
            throw new GeneralException("Error al seleccionar la observación de la solicitud de reconocimiento", e.Message);
        }
    }
}
