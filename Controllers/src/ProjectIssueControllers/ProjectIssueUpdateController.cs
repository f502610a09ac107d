/*
 * Updates a project issue and returns the shared update message. The parameter has no source
 * attribute, so the ApiController convention binds the complex IssueUpdateData parameter from the
 * request body.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPut]
    public async Task<string> Update(IssueUpdateData projectIssue, int loggedUserId)
    {
        await _mediator.Send(new ProjectIssueUpdateInputPort(projectIssue, loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
