/*
 * Returns one supplier invoice issue for GET api/SupplierInvoiceIssueById/{id}. It passes the id
 * and a new presenter through MediatR and answers with the presenter's Content once Send finishes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IssuePresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueByIdController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueByIdController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// The int constraint means a non-numeric id matches no route.
    /// </summary>
    [HttpGet("{id:int}")]
    public async Task<IssueAdvancedListItem?> Get(int id)
    {
        var presenter = new IssueSelectedPresenter();
        await _mediator.Send(new SupplierInvoiceIssueByIdInputPort(id, presenter));
        return presenter.Content;
    }
}
