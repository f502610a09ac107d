/*
 * Handles POST api/ClientInvoicePaymentCreate by sending the payment from the body and the user id
 * through MediatR, then returns a fixed created message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientInvoicePaymentDtos;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace Controllers.ClientInvoicePaymentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoicePaymentCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoicePaymentCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody]ClientInvoicePaymentCreateData model, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoicePaymentCreateInputPort(model, loggedUserId));
            // An exception from Send propagates past this line, so the message only confirms that
            // the request completed.
            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
