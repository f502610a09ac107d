/*
 * Looks up one project type for GET api/ProjectTypeSelectById/{id}, handing the id and a fresh
 * presenter to MediatR and returning the presenter's nullable Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectTypePresenters;
using UseCases.ProjectTypeUseCases.Requests;
using UseCasesDTOs.ProjectType;

namespace Controllers.ProjectTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectTypeSelectByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectTypeSelectByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// Only integer segments match this template.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<ProjectTypeSelect?> Get(int id)
    {
        var presenter = new ProjectTypeSelectPresenter();
        await _mediator.Send(new ProjectTypeSelectByIdInputPort(id, presenter));
        return presenter.Content;
    }
}
