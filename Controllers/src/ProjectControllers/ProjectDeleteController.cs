/*
 * Deletes a project through HTTP DELETE with the id in the path. After the handler finishes, the
 * action returns the shared deleted message and nothing else.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectUseCases.Requests;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectDeleteController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpDelete("{projectId:int}")]
    public async Task<string> Delete(int projectId, int loggedUserId)
    {
        await _mediator.Send(new ProjectDeleteInputPort(projectId, loggedUserId));

        return GenericMessagePresenter.DeletedMessage;
    }
}
