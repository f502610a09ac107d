/*
 * Serves GET api/ProjectAssignmentSelectById/{id}, wrapping the id and a new presenter in one
 * request, sending it through the mediator and returning the presenter's Content afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectAssignmentPresenters;
using UseCases.ProjectAssignmentUseCases.Requests;
using UseCasesDTOs.ProjectAssignment;

namespace Controllers.ProjectAssignmentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAssignmentSelectByIdController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    /// <summary>
    /// The int constraint means a path like /abc does not match this route, so id always arrives as
    /// an integer.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<ProjectAssignmentSelect> Get(int id)
    {
        ProjectAssignmentSelectPresenter presenter = new();
        ProjectAssignmentSelectByIdInputPort requester = new(id, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }

}
