/*
 * Answers PATCH api/RecognizanceSetPending/{recognizanceId} by sending
 * RecognizanceSetPendingInputPort with the path id and the query's loggedUserId, then returning
 * the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceUseCases.Requests;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceSetPendingController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceSetPendingController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPatch("{recognizanceId:int}")]
    public async Task<string> Get(int recognizanceId, int loggedUserId)
    {
        // The fixed reply is sent only when this awaited call returns without throwing.
        await _mediator.Send(new RecognizanceSetPendingInputPort(recognizanceId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
