/*
 * Handles POST api/ClientInvoiceIssueCreate by sending the issue data, the client invoice id and
 * the user id through MediatR, then answers with a fixed created message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.Issue;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace Controllers.ClientInvoiceIssueControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceIssueCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoiceIssueCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create(IssueCreateData issue, int clientInvoiceId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceIssueCreateInputPort(issue, clientInvoiceId, loggedUserId));

            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
