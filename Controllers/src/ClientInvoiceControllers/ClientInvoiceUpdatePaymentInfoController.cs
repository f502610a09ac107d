/*
 * Updates an invoice's payment information on PATCH from a ClientInvoicePaymentData body and
 * returns the updated message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceUpdatePaymentInfoController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceUpdatePaymentInfoController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(
            [FromBody] ClientInvoicePaymentData paymentData, int loggedUserId)
        {
            // There is no route id, so the invoice targeted is determined only by the body's
            // contents and loggedUserId.
            await _mediator.Send(new ClientInvoiceUpdatePaymentInfoInputPort(paymentData, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
