/*
 * Answers GET api/ProjectSupplierPaymentById/{supplierPaymentId} by sending the id and a new
 * presenter through MediatR, then returning the presenter's Content, which may be null.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierPaymentPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet("{supplierPaymentId:int}")]
    public async Task<ProjectSupplierPaymentSelect?> Get(int supplierPaymentId)
    {
        // The presenter is a local, so results from separate requests never share one instance.
        var presenter = new ProjectSupplierPaymentSelectPresenter();
        await _mediator.Send(new ProjectSupplierPaymentByIdInputPort(supplierPaymentId, presenter));
        return presenter.Content;
    }
}
