/*
 * Handles DELETE api/RecognizanceCancellationDelete. It forwards invoiceId, recognizanceId and
 * loggedUserId, all taken from the query string, and answers with the shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete]
    public async Task<string> Get(int invoiceId, int recognizanceId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceCancellationDeleteInputPort(invoiceId, recognizanceId, loggedUserId));
        // If the handler throws, the exception propagates instead of this message.
        return GenericMessagePresenter.DeletedMessage;
    }
}
