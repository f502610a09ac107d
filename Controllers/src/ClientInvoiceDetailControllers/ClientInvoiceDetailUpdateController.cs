/*
 * Handles PUT api/ClientInvoiceDetailUpdate. It reads the updated detail from the JSON body, pairs
 * it with the query's loggedUserId in an input port sent through MediatR, and returns a fixed
 * update message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Controllers.ClientInvoiceDetailControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceDetailUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoiceDetailUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route has no id; only the body and loggedUserId reach the input port.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] ClientInvoiceDetailUpdateData detail, int loggedUserId)
        {
            var inputPort = new ClientInvoiceDetailUpdateInputPort(detail, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
