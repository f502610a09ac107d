/*
 * Serves a parameterless GET at api/ProjectAssignmentAdvancedList by sending a mediator request
 * that carries a fresh presenter, then returning the list that presenter holds once the send has
 * finished.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectAssignmentPresenters;
using UseCases.ProjectAssignmentUseCases.Requests;
using UseCasesDTOs.ProjectAssignment;

namespace Controllers.ProjectAssignmentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAssignmentAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectAssignmentAdvancedItem>> Get()
    {
        ProjectAssignmentAdvancedListPresenter presenter = new();
        ProjectAssignmentAdvancedListInputPort requester = new(presenter);
        // Content is read only after this awaited Send, so the handler has had its chance to fill
        // the presenter.
        await _mediator.Send(requester);

        return presenter.Content;
    }

}
