/*
 * Lists the issues of one supplier invoice for GET
 * api/SupplierInvoiceIssueList?supplierInvoiceId=N, sending the id and a new presenter through
 * MediatR.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueListController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<IssueAdvancedListItem>> Get(int supplierInvoiceId)
    {
        var presenter = new IssueAdvancedListPresenter();
        await _mediator.Send(new SupplierInvoiceIssueListInputPort( supplierInvoiceId, presenter));
        // Content is read after Send completes, so the list is whatever the presenter received
        // while the request was handled.
        return presenter.Content;
    }
}
