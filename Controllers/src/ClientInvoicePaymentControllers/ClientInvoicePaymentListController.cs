/*
 * Serves GET api/ClientInvoicePaymentList?clientInvoiceId=N and returns the payment items for one
 * client invoice. A new presenter is carried in the MediatR request, and its Content, read after
 * the send completes, is the response.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientInvoicePaymentDtos;
using MediatR;
using Presenters.ClientInvoicePaymentPresenters;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace Controllers.ClientInvoicePaymentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoicePaymentListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoicePaymentListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientInvoicePaymentListItem>> Get(int clientInvoiceId)
        {
            // Each request gets its own presenter, so lists from parallel calls never mix.
            var presenter = new ClientInvoicePaymentListPresenter();

            await _mediator.Send(new ClientInvoicePaymentListInputPort(clientInvoiceId, presenter));

            return presenter.Content;
        }
    }
}
