/*
 * Answers GET api/ClientInvoiceCanceledList/{invoiceId} by sending the invoice id and a new
 * presenter through MediatR. It returns the presenter's list of canceled-list items after the send
 * completes.
 */
using System.Collections.Generic;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceCanceledListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceCanceledListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Here the id is a required integer route segment, not a query parameter.
        /// </summary>
        [HttpGet("{invoiceId:int}")]
        public async Task<List<ClientInvoiceCanceledListItem>> Get(int invoiceId)
        {
            var presenter = new ClientInvoiceCanceledListPresenter();
            var inputPort = new ClientInvoiceCanceledListInputPort(invoiceId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
