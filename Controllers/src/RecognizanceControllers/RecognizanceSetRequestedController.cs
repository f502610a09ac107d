/*
 * Answers PATCH api/RecognizanceSetRequested/{recognizanceId} by sending
 * RecognizanceSetRequestedInputPort with the path id and the query's loggedUserId, then returning
 * the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceUseCases.Requests;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceSetRequestedController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceSetRequestedController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// A non-numeric recognizanceId does not match this template.
    /// </summary>
    [HttpPatch("{recognizanceId:int}")]
    public async Task<string> Get(int recognizanceId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceSetRequestedInputPort(recognizanceId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
