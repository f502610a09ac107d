/*
 * Handles PATCH api/ClientInvoiceApproveInvoice/{invoiceId}. It sends MediatR an approve input
 * port with the route id and the query's loggedUserId, then replies with a fixed update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceApproveInvoiceController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceApproveInvoiceController(IMediator mediator)
        {
            _mediator = mediator;
        }


        /// <summary>
        /// Because of the int constraint, a non-numeric id does not match this route.
        /// </summary>
        [HttpPatch("{invoiceId:int}")]
        public async Task<string> Update(int invoiceId, int loggedUserId)
        {
            var inputPort = new ClientInvoiceApproveInvoiceInputPort(invoiceId, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
    }
