/*
 * Returns the bundle of project catalogs for the logged user. The MediatR handler writes it into
 * the presenter, which is read only after the send is awaited.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectLoadCatalogsController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<ProjectCatalogs> Get(int loggedUserId)
    {
        ProjectLoadCatalogsPresenter presenter = new();

        await _mediator.Send(new ProjectLoadCatalogsInputPort(loggedUserId, presenter));

        return presenter.Content;
    }
}
