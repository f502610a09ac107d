/*
 * Fetches one project at GET api/ProjectSelectById/{projectId}, passing the project id, the
 * caller's user id and a new presenter in one request, and returns the presenter's Content, which
 * may be null.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProjectSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("{projectId:int}")]
    public async Task<ProjectSelectData?> Get(int projectId, int loggedUserId)
    {
        ProjectSelectPresenter presenter = new();
        ProjectSelectByIdInputPort requester = new(projectId, loggedUserId, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
