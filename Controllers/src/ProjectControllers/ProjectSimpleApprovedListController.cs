/*
 * Lists approved projects at GET api/ProjectSimpleApprovedList, sending a request that carries a
 * fresh presenter and returning the presenter's list once Send has completed.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSimpleApprovedListController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProjectSimpleApprovedListController(IMediator mediator)
    => _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectSimpleListItem>> Get()
    {
        var presenter = new ProjectSimpleListPresenter();
        // This request type is the only difference from the active-list controller; both return
        // ProjectSimpleListItem lists.
        var requester = new ProjectSimpleApprovedListInputPort(presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
