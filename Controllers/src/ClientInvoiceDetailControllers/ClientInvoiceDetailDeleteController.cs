/*
 * Handles DELETE api/ClientInvoiceDetailDelete/{clientInvoiceDetailId}. It sends the id and the
 * query's loggedUserId through MediatR as a delete input port, then returns a fixed deleted
 * message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceDetailUseCases.Requests;

namespace Controllers.ClientInvoiceDetailControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceDetailDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceDetailDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{clientInvoiceDetailId:int}")]
        public async Task<string> Delete(int clientInvoiceDetailId, int loggedUserId)
        {
            var inputPort = new ClientInvoiceDetailDeleteInputPort(clientInvoiceDetailId, loggedUserId);
            await _mediator.Send(inputPort);
            // This is the deleted message, not the updated message returned by the PATCH and PUT
            // controllers.
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
