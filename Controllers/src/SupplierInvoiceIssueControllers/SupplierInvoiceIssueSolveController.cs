/*
 * Sends a solve request for one issue through MediatR on PATCH
 * api/SupplierInvoiceIssueSolve/{issueId} and returns the shared updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace Controllers.SupplierInvoiceIssueControllers;

[Route("api/[controller]")]
[ApiController]
public class SupplierInvoiceIssueSolveController : ControllerBase
{
    private readonly IMediator _mediator;

    public SupplierInvoiceIssueSolveController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPatch("{issueId:int}")]
    public async Task<string> Solve(int issueId, int loggedUserId)
    {
        // loggedUserId is read from the query string and passed along with the route id; this
        // PATCH takes no request body.
        await _mediator.Send(new SupplierInvoiceIssueSolveInputPort(issueId, loggedUserId));
        return GenericMessagePresenter.UpdatedMessage;
    }
}
