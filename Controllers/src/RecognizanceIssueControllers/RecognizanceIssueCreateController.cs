/*
 * Accepts POST api/RecognizanceIssueCreate and sends the issue data, recognizance id and user id
 * together as one MediatR request. It replies with the shared created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(IssueCreateData issue, int recognizanceId, int loggedUserId)
    {
        await _mediator.Send(new RecognizanceIssueCreateInputPort(issue, recognizanceId, loggedUserId));
        // This line runs only if Send returns without throwing, so a failing request never
        // produces this text.
        return GenericMessagePresenter.CreatedMessage;
    }
}
