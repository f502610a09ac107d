/*
 * Serves GET api/ClientInvoiceIssueById/{id} and returns one issue as an IssueAdvancedListItem,
 * the same type the list endpoint yields. A new IssueSelectedPresenter goes into the MediatR
 * request, and its Content becomes the response.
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
    public class ClientInvoiceIssueByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoiceIssueByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Ids that are not integers do not match this route template.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<IssueAdvancedListItem> Get(int id)
        {
            var presenter = new IssueSelectedPresenter();

            await _mediator.Send(new ClientInvoiceIssueByIdInputPort(id, presenter));

            return presenter.Content;
        }
    }
}
