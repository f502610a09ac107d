/*
 * Handles DELETE api/ClientInvoicePaymentDelete/{clientInvoicePaymentId} by passing the payment id
 * from the route and the user id from the query string through MediatR.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace Controllers.ClientInvoicePaymentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoicePaymentDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoicePaymentDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{clientInvoicePaymentId:int}")]
        public async Task<string> Delete(int clientInvoicePaymentId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoicePaymentDeleteInputPort(clientInvoicePaymentId, loggedUserId));

            // The same fixed deleted message is returned whatever the handler did, as long as it
            // did not throw.
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
