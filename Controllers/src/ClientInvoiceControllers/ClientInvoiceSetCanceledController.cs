/*
 * Marks an invoice as canceled on PATCH using ClientInvoiceSetCanceledData from the JSON body,
 * then returns the updated message.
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
    public class ClientInvoiceSetCanceledController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceSetCanceledController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(
            [FromBody] ClientInvoiceSetCanceledData setCanceledData, int loggedUserId)
        {
            // The body and loggedUserId go together into the input port. The action does not
            // inspect the outcome before replying.
            await _mediator.Send(new ClientInvoiceSetCanceledInputPort(setCanceledData, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
