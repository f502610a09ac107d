/*
 * Lists project types in their simple shape for GET api/ProjectTypeSimpleList. It has no
 * parameters and uses its own presenter and input port, separate from the advanced list.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectTypePresenters;
using UseCases.ProjectTypeUseCases.Requests;
using UseCasesDTOs.ProjectType;

namespace Controllers.ProjectTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectTypeSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectTypeSimpleListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectTypeSimpleItem>?> Get()
    {
        var presenter = new ProjectTypeSimpleListPresenter();
        // Awaited, so Content is read only after the handler has run.
        await _mediator.Send(new ProjectTypeSimpleListInputPort(presenter));
        return presenter.Content;
    }
}
