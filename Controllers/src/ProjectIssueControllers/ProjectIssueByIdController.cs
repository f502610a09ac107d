/*
 * Serves GET api/ProjectIssueById/{id}, returning the single issue that a MediatR request leaves
 * in its presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.ProjectIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectIssueByIdController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment matches no route, so this action is never
    /// reached for it.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<IssueAdvancedListItem> Get(int id)
    {
        var presenter = new IssueSelectedPresenter();
        var inputPort = new ProjectIssueByIdInputPort(id, presenter);
        await this._mediator.Send(inputPort);
        // The null-forgiving operator only silences the compiler, so a null Content still goes out
        // as a null body.
        return presenter.Content!;
    }
}
