/*
 * Handles PATCH api/ClientInvoiceClone?invoiceId=... by sending the invoice id, the user id and a
 * cloned-result presenter through MediatR. It then returns the presenter's dictionary.
 */
using System.Collections.Generic;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceCloneController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceCloneController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Both ids are query parameters, since the route template has no segment.
        /// </summary>
        [HttpPatch]
        public async Task<IDictionary<string, object>> Clone(int invoiceId, int loggedUserId)
        {
            var presenter = new ClientInvoiceClonedPresenter();
            var inputPort = new ClientInvoiceCloneInputPort(invoiceId, loggedUserId, presenter);
            await _mediator.Send(inputPort);
            // The presenter's key-value dictionary is returned unchanged.
            return presenter.Content;
        }
    }
}
