/*
 * Sends a create request for an issue on a supplier invoice through MediatR and answers POST
 * api/SupplierInvoiceIssueCreate with the shared created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueCreateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(IssueCreateData issue, int supplierInvoiceId, int loggedUserId)
    {
        // The issue binds from the request body and the two ids from the query string; the message
        // is returned only if Send completes without throwing.
        await _mediator.Send(new SupplierInvoiceIssueCreateInputPort(issue, supplierInvoiceId, loggedUserId));
        return GenericMessagePresenter.CreatedMessage;
    }
}
