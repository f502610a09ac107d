/*
 * Lists active projects at GET api/ProjectSimpleActiveList by sending a request that wraps a new
 * ProjectSimpleListPresenter and returning its Content after the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSimpleActiveListController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProjectSimpleActiveListController(IMediator mediator)
    => _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectSimpleListItem>> Get()
    {
        // The approved list uses the same presenter type; only the request type sent differs
        // between the two endpoints.
        var presenter = new ProjectSimpleListPresenter();
        var requester = new ProjectSimpleActiveListInputPort(presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
