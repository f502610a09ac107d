/*
 * Marks an invoice as requested on PATCH, identified by the route id, and returns the updated
 * message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceSetRequestedController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceSetRequestedController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// No body is read. A non-integer segment fails the :int constraint and reaches no action.
        /// </summary>
        [HttpPatch("{clientInvoiceId:int}")]
        public async Task<string> Update(int clientInvoiceId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceSetRequestedInputPort(clientInvoiceId, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
