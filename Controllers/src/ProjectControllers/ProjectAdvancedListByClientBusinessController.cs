/*
 * Lists projects for one client business. The handler behind MediatR writes the list into a new
 * presenter, and the action returns that presenter's content once the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAdvancedListByClientBusinessController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// The clientBusinessId value binds from the query string, because the route has no template.
    /// </summary>
    [HttpGet]
    public async Task<List<ProjectAdvancedListItem>> Get(int clientBusinessId)
    {
        ProjectAdvancedListPresenter presenter = new ();

        await _mediator.Send(new ProjectAdvancedListByClientBusinessInputPort(clientBusinessId, presenter));

        return presenter.Content;
    }
}
