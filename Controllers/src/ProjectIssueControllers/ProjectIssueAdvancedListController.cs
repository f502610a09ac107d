/*
 * Serves GET api/ProjectIssueAdvancedList by sending a request that carries a new presenter
 * through MediatR, then returning that presenter's content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.ProjectIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.ProjectIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectIssueAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectIssueAdvancedListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpGet]
    public async Task<List<IssueAdvancedListItem>?> Get(int projectId)
    {
        var presenter = new IssueAdvancedListPresenter();
        var inputPort = new ProjectIssueAdvancedListInputPort(projectId,
            presenter);
        await this._mediator.Send(inputPort);
        return presenter.Content;
    }
}
