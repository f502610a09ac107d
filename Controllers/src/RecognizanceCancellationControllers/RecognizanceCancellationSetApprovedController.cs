/*
 * Handles PATCH api/RecognizanceCancellationSetApproved. It forwards invoiceId, recognizanceId and
 * loggedUserId from the query string to the use case and returns the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationSetApprovedController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationSetApprovedController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPatch]
    public async Task<string> Update(int invoiceId, int recognizanceId, int loggedUserId)
    {
        // Same argument order as the delete endpoint: invoice, recognizance, then user.
        await _mediator.Send(new RecognizanceCancellationSetApprovedInputPort(invoiceId, recognizanceId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
