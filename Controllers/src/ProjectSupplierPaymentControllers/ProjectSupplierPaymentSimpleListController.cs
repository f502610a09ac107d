/*
 * Serves GET api/ProjectSupplierPaymentSimpleList, filtering by five query values that pass
 * unchanged, in the same order, into a MediatR request with a new presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectSupplierPaymentPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentSimpleListController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentSimpleListController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpGet]
    public async Task<List<ProjectSupplierPaymentSimpleListItem>?> Get(int projectId,
        int supplierId,
        string period,
        int invoiceId,
        int invoiceDetailId)
    {
        var presenter = new ProjectSupplierPaymentSimpleListPresenter();
        // The presenter is passed last, after the five filters.
        var inputPort = new ProjectSupplierPaymentSimpleListInputPort(projectId,
            supplierId,
            period,
            invoiceId,
            invoiceDetailId,
            presenter);
        await this._mediator.Send(inputPort);
        // Content is read after the awaited Send, so it holds what the handler wrote, and null
        // passes through.
        return presenter.Content;
    }
}
