/*
 * Sends a delete request for one supplier invoice issue through MediatR on DELETE
 * api/SupplierInvoiceIssueDelete/{issueId} and replies with the shared deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueDeleteController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueDeleteController(IMediator mediator)
    {
        _mediator = mediator;
    }
    
    [HttpDelete("{issueId:int}")]
    public async Task<string> Delete(int issueId, int loggedUserId)
    {
        // issueId comes from the route and loggedUserId from the query string; no presenter is
        // used, so the reply is always the same fixed text.
        await _mediator.Send(new SupplierInvoiceIssueDeleteInputPort(issueId,  loggedUserId));
        return GenericMessagePresenter.DeletedMessage;
    }
}
