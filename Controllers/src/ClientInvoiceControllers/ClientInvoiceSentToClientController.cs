/*
 * Records on PATCH that an invoice was sent to the client, passing the invoice id, the sent date
 * and the user id through MediatR.
 */
using System;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceSentToClientController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceSentToClientController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route template, so invoiceId, sentToClientDate and loggedUserId all bind
        /// from the query string. The date is parsed from its query text.
        /// </summary>
        [HttpPatch]
        public async Task<string> Update(
            int invoiceId, DateTime sentToClientDate, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceSentToClientInputPort(invoiceId, sentToClientDate, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
