/*
 * Registers a project through a PATCH, passing the project id and user id to the handler. When the
 * handler completes, the action returns a fixed message string written inline here rather than one
 * of the shared messages.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.ProjectUseCases.Requests;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectRegisterController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpPatch("{projectId:int}")]
    public async Task<string> Set(int projectId, int userId)
    {
        await _mediator.Send(new ProjectRegisterInputPort(projectId, userId));

        return $"El alta del proyecto ha sido registrada y está en espera de aprobación";
    }
}
