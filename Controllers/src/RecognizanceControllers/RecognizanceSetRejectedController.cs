/*
 * Answers PATCH api/RecognizanceSetRejected/{recognizanceId} by sending
 * RecognizanceSetRejectedInputPort with the path id and the query's loggedUserId, then returning
 * the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceUseCases.Requests;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceSetRejectedController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceSetRejectedController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The route shape matches the other Set controllers; only the input port type differs.
    /// </summary>
    [HttpPatch("{recognizanceId:int}")]
    public async Task<string> Get(int recognizanceId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceSetRejectedInputPort(recognizanceId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
