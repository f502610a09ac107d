/*
 * Handles PATCH api/ClientInvoiceApproveRequest/{clientInvoiceId}. It sends the id and the query's
 * loggedUserId to MediatR as an approve-request input port, then returns a fixed update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceApproveRequestController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceApproveRequestController(IMediator mediator)
        {
            _mediator = mediator;
        }


        [HttpPatch("{clientInvoiceId:int}")]
        public async Task<string> Update(int clientInvoiceId, int loggedUserId)
        {
            var inputPort = new ClientInvoiceApproveRequestInputPort(clientInvoiceId, loggedUserId);
            await _mediator.Send(inputPort);
            // This line runs only if Send completes; if Send throws, the exception propagates and
            // this message is not returned.
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
    }
