/*
 * Updates a recognizance issue on PUT api/RecognizanceIssueUpdate by sending the IssueUpdateData
 * and loggedUserId to the use case, then returning the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.RecognizanceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.RecognizanceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceIssueUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceIssueUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Without FromBody, the ApiController attribute still binds the complex IssueUpdateData from
    /// the body, while loggedUserId comes from the query string.
    /// </summary>
    [HttpPut]
    public async Task<string> Update(IssueUpdateData issue, int loggedUserId)
    {

        await _mediator.Send(new RecognizanceIssueUpdateInputPort(issue, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
