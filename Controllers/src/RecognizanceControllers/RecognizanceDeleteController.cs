/*
 * Handles DELETE api/RecognizanceDelete/{recognizanceId}, with loggedUserId in the query string.
 * It returns the shared deleted message after the awaited use case completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceUseCases.Requests;

namespace Controllers.RecognizanceControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{recognizanceId:int}")]
    public async Task<string> Delete(int recognizanceId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceDeleteInputPort(recognizanceId, loggedUserId));
        // An exception from the handler skips this return.
        return GenericMessagePresenter.DeletedMessage;
    }
}
