/*
 * Lists projects for a supplier id read from the query string. It uses the same presenter and item
 * type as the client-business listing but sends a supplier-specific request.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectPresenters;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;

namespace Controllers.ProjectControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectAdvancedListBySupplierController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ProjectAdvancedListItem>> Get(int supplierId)
    {
        ProjectAdvancedListPresenter presenter = new ();

        await _mediator.Send(new ProjectAdvancedListBySupplierInputPort(supplierId, presenter));

        return presenter.Content;
    }
}
