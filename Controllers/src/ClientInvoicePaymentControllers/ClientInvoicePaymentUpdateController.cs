/*
 * Handles PUT api/ClientInvoicePaymentUpdate by sending the payment data from the body and the
 * user id through MediatR, then returns a fixed updated message.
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
    public class ClientInvoicePaymentUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoicePaymentUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route has no id segment, so the handler receives only the body data and
        /// loggedUserId.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody]ClientInvoicePaymentUpdateData model, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoicePaymentUpdateInputPort(model, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
