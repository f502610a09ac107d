/*
 * Serves GET api/ProjectSupplierPaymentAdvancedList/{supplierLegalDocumentId}. Each call builds
 * its own presenter, sends it with the id through MediatR, and returns what the presenter holds
 * once the awaited Send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierPaymentPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentAdvancedListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentAdvancedListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The int constraint means a non-numeric segment does not match this route.
    /// </summary>
    [HttpGet("{supplierLegalDocumentId:int}")]
    public async Task<ProjectSupplierPaymentAdvancedList?> Get(int supplierLegalDocumentId)
    {
        var presenter = new ProjectSupplierPaymentAdvancedListPresenter();
        await _mediator.Send(new ProjectSupplierPaymentAdvancedListInputPort(supplierLegalDocumentId, presenter));
        return presenter.Content;
    }
}
