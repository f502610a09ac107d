/*
 * Sends an issue update through MediatR for PUT api/SupplierInvoiceIssueUpdate and answers with
 * the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;
using UseCasesDTOs.Issue;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueUpdateController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Update(IssueUpdateData issue, int loggedUserId)
    {
        // The issue data binds from the JSON body and loggedUserId from the query string, since
        // the route has no id segment.
        await _mediator.Send(new SupplierInvoiceIssueUpdateInputPort(issue, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
