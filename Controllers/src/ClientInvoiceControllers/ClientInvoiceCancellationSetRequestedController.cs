/*
 * Handles PATCH api/ClientInvoiceCancellationSetRequested. It reads the cancellation data from the
 * JSON body, pairs it with the query's loggedUserId in an input port sent through MediatR, and
 * returns a fixed update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceCancellationSetRequestedController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceCancellationSetRequestedController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Only the body and loggedUserId feed this action.
        /// </summary>
        [HttpPatch]
        public async Task<string> Update([FromBody] ClientInvoiceCancellationSetRequestedData cancelData, int loggedUserId)
        {
            var inputPort = new ClientInvoiceCancellationSetRequestedInputPort(cancelData, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
    }
