/*
 * Handles PATCH api/RecognizanceIssueSolve/{issueId}?loggedUserId=N by sending both ids through
 * MediatR and answering with the generic updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueSolveController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueSolveController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// No body is read here: the issue id comes from the path and the user id comes from the query
    /// string.
    /// </summary>
    [HttpPatch("{issueId:int}")]
    public async Task<string> Solve(int issueId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceIssueSolveInputPort(issueId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
