/*
 * Serves DELETE api/ProjectIssueDelete/{projectIssueId} by sending a delete request with the
 * acting user's id through MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectIssueUseCases.Requests;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectIssueDeleteController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpDelete("{projectIssueId:int}")]
    public async Task<string> Delete(int projectIssueId,
        int loggedUserId)
    {
        var inputPort = new ProjectIssueDeleteInputPort(projectIssueId,
            loggedUserId);
        await this._mediator.Send(inputPort);
        // This line runs only after Send finishes without throwing, so a failure in the handler
        // propagates and no message is returned.
        return GenericMessagePresenter.DeletedMessage;
    }
}
