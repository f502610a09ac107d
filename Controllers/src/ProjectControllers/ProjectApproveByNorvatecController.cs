/*
 * Approves a project through a PATCH whose path carries the project id and whose query carries the
 * user id. The handler sends no data back, so the action returns the shared update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectUseCases.Requests;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectApproveByNorvatecController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{projectId:int}")]
    public async Task<string> Set(int projectId, int loggedUserId)
    {
        await _mediator.Send(new ProjectApproveByNorvatecInputPort(projectId, loggedUserId));

        return GenericMessagePresenter.UpdatedMessage;
    }
}
