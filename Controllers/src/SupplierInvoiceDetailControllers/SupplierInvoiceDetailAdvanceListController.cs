/*
 * Serves GET api/SupplierInvoiceDetailAdvanceList?supplierInvoiceId=N. It sends a request that
 * carries a fresh presenter through MediatR and returns the list the presenter holds afterwards.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.SupplierInvoiceDetailPresenters;
using UseCases.SupplierInvoiceDetailUseCases.Requests;
using UseCasesDTOs.SupplierInvoiceDetail;

namespace Controllers.SupplierInvoiceDetailControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceDetailAdvanceListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceDetailAdvanceListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<SupplierInvoiceDetailAdvanceListItem>> Get(int supplierInvoiceId)
    {
        // A new presenter is made for each call, and its Content is read only after Send has
        // completed.
        var presenter = new SupplierInvoiceDetailAdvancedListPresenter();
        await _mediator.Send(new SupplierInvoiceDetailAdvancedListInputPort(supplierInvoiceId, presenter));
        return presenter.Content;
    }
}
