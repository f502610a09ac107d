/*
 * Handles PATCH api/ClientInvoiceCancelRequest. The cancellation data comes from the JSON body and
 * the user id from the query; both go to MediatR in one input port, and a fixed update message is
 * returned.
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
    public class ClientInvoiceCancelRequestController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceCancelRequestController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route has no segment, so everything except loggedUserId comes from the body.
        /// </summary>
        [HttpPatch]
        public async Task<string> Update([FromBody] ClientInvoiceCancelRequestData cancelData, int loggedUserId)
        {
            var inputPort = new ClientInvoiceCancelRequestInputPort(cancelData, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
