/*
 * Answers GET api/ClientInvoiceDetailList?clientInvoiceMasterId=... by sending the master id and a
 * new presenter through MediatR. It returns the presenter's list of detail items after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceDetailPresenters;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Controllers.ClientInvoiceDetailControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceDetailListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceDetailListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientInvoiceDetailListItem>> Get(int clientInvoiceMasterId)
        {
            var presenter = new ClientInvoiceDetailListPresenter();
            // The input port is the advanced-list one, although the controller and the presenter
            // are plain list types.
            var inputPort = new ClientInvoiceDetailAdvancedListInputPort(clientInvoiceMasterId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
