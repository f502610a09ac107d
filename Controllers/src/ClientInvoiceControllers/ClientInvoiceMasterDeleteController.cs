/*
 * Deletes a client invoice master by route id on DELETE and replies with the shared deleted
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
    public class ClientInvoiceMasterDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceMasterDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{clientInvoiceId:int}")]
        public async Task<string> Delete(int clientInvoiceId, int loggedUserId)
        {
            // Send returns nothing used here. Because the message is returned unconditionally,
            // success is signalled only by the absence of an exception.
            await _mediator.Send(new ClientInvoiceMasterDeleteInputPort(clientInvoiceId, loggedUserId));

            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
