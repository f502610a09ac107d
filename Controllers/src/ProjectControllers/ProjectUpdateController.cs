/*
 * Sends a project update request at PUT api/ProjectUpdate, built from the JSON body and the
 * caller's user id, and returns the shared updated message once the mediator call finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;
using static Presenters._CommonPresenters.GenericMessagePresenter;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectUpdateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPut]
    public async Task<string> Update([FromBody] ProjectUpdateData project, int loggedUserId)
    {
        // The route has no id, so the project's identity must travel in the body.
        ProjectUpdateInputPort requester = new(project, loggedUserId);
        await _mediator.Send(requester);

        return UpdatedMessage;
    }
}
