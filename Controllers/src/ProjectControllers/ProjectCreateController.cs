/*
 * Creates a project from the JSON body plus a logged user id from the query. It returns the
 * dictionary the handler put in the presenter rather than a fixed message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectCreateController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;
    
    [HttpPost]
    public async Task<IDictionary<string, object>> Create([FromBody]ProjectCreateData project, int loggedUserId)
    {
        ProjectCreatedPresenter presenter = new();

        await _mediator.Send(new ProjectCreateInputPort(project, loggedUserId, presenter));

        return presenter.Content;
    }
}
