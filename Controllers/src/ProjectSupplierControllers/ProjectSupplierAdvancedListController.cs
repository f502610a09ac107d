/*
 * Serves GET api/ProjectSupplierAdvancedList/{projectId}, returning the supplier list that a
 * MediatR request leaves in a new presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierPresenters;
using UseCases.ProjectSupplierUseCases.Requests;
using UseCasesDTOs.ProjectSupplier;

namespace Controllers.ProjectSupplierControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierAdvancedListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    /// <summary>
    /// Unlike the issue list, projectId here is a route segment constrained to an integer rather
    /// than a query value.
    /// </summary>
    [HttpGet("{projectId:int}")]
    public async Task<List<ProjectSupplierAdvancedListItem>?> Get(int projectId)
    {
        var presenter = new ProjectSupplierAdvancedListPresenter();
        var inputPort = new ProjectSupplierAdvancedListInputPort(projectId,
            presenter);
        await this._mediator.Send(inputPort);
        // The return type already allows null, so the null-forgiving operator changes nothing at
        // run time.
        return presenter.Content!;
    }
}
