/*
 * Serves GET api/ClientInvoiceIssueAdvancedList?clientInvoiceId=N and returns the issue items for
 * one client invoice. A new presenter goes with the MediatR request, and its Content is returned
 * after the send completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.Issue;
using MediatR;
using Presenters.IssuePresenters;
using UseCases.ClientInvoiceIssueUseCases.Requests;

namespace Controllers.ClientInvoiceIssueControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceIssueAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoiceIssueAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<IssueAdvancedListItem>> Get(int clientInvoiceId)
        {
            var presenter = new IssueAdvancedListPresenter();

            // Content is read only after this await, so it holds whatever the handler left in the
            // presenter.
            await _mediator.Send(new ClientInvoiceIssueAdvancedListInputPort(clientInvoiceId, presenter));

            return presenter.Content;
        }
    }
}
