/*
 * Lists the projects for the logged user. The request goes through MediatR, and its handler fills
 * the presenter whose content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// Because of the int constraint, a non-numeric path segment does not match this route, so the
    /// request gets a 404.
    /// </summary>
    [HttpGet("{loggedUserId:int}")]
    public async Task<List<ProjectAdvancedListItem>> Get(int loggedUserId)
    {
        ProjectAdvancedListPresenter presenter = new ();

        await _mediator.Send(new ProjectAdvancedListInputPort(loggedUserId, presenter));

        return presenter.Content;
    }
}
