/*
 * Handles DELETE api/RecognizanceIssueDelete/{issueId}?loggedUserId=N by forwarding both ids in
 * one MediatR request, then replying with the fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceIssueUseCases.Requests;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpDelete("{issueId:int}")]
    public async Task<string> Delete(int issueId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceIssueDeleteInputPort(issueId, loggedUserId));
        // The text is constant and does not depend on anything the request produced.
        return GenericMessagePresenter.DeletedMessage;
    }
}
