/*
 * Serves POST api/ProjectIssueCreate by putting the body and two query values into one MediatR
 * request, then returning a fixed created message once the request is handled.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectIssueCreateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(
        IssueCreateData projectIssue,
        int projectId,
        int loggedUserId)
    {
        var inputPort =
            new ProjectIssueCreateInputPort(projectIssue, projectId, loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.CreatedMessage;
    }
}
