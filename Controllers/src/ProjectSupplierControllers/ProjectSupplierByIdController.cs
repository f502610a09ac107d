/*
 * Serves GET api/ProjectSupplierById/{projectSupplierId}, returning one supplier record that a
 * MediatR request writes into its presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierPresenters;
using UseCases.ProjectSupplierUseCases.Requests;
using UseCasesDTOs.ProjectSupplier;

namespace Controllers.ProjectSupplierControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierByIdController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpGet("{projectSupplierId:int}")]
    public async Task<ProjectSupplierSelect> Get(int projectSupplierId)
    {
        // A new local presenter for each call keeps this request's result apart from any other
        // call.
        var presenter = new ProjectSupplierSelectPresenter();
        var inputPort = new ProjectSupplierByIdInputPort(projectSupplierId,
            presenter);
        await this._mediator.Send(inputPort);
        // A null Content is returned as a null body despite the non-nullable return type.
        return presenter.Content!;
    }
}
