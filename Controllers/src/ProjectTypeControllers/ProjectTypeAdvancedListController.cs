/*
 * Returns project types in their advanced shape from GET api/ProjectTypeAdvancedList. The request
 * carries only the presenter, so no filter reaches the use case.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectTypePresenters;
using UseCases.ProjectTypeUseCases.Requests;
using UseCasesDTOs.ProjectType;

namespace Controllers.ProjectTypeControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectTypeAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectTypeAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectTypeAdvancedItem>?> Get()
    {
        var presenter = new ProjectTypeAdvancedListPresenter();
        await _mediator.Send(new ProjectTypeAdvancedListInputPort(presenter));
        // Read after the awaited Send, so it holds whatever the handler set.
        return presenter.Content;
    }
}
