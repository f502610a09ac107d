/*
 * Serves GET api/ProjectScopeList, returning the catalog entries that a parameterless MediatR
 * request writes into its presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectScopePresenters;
using UseCases.ProjectScopeUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ProjectScope;

[Route("api/[controller]")]
[ApiController]
public class ProjectScopeListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectScopeListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpGet]
    public async Task<List<GenericCatalog>?> Get()
    {
        var presenter = new ProjectScopeListPresenter();
        var inputPort = new ProjectScopeListInputPort(presenter);
        await this._mediator.Send(inputPort);
        // Content is read after the await, so it reflects the handler's work, and it may be null
        // as the return type allows.
        return presenter.Content;
    }
}
