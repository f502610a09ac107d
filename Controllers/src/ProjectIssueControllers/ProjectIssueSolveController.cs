/*
 * Marks a project issue solved through a PATCH with its id in the path and the user id in the
 * query, then returns the shared update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectIssueUseCases.Requests;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueSolveController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{projectIssueId:int}")]
    public async Task<string> Solve(int projectIssueId, int loggedUserId)
    {
        await _mediator.Send(new ProjectIssueSolveInputPort(projectIssueId, loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
