/*
 * Updates a client invoice master from a JSON body on PUT, passing the caller's user id, and
 * returns the shared updated message.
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
    public class ClientInvoiceMasterUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceMasterUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] ClientInvoiceMasterUpdateData clientInvoice, int loggedUserId)
        {
            // The reply is fixed text, so clients learn of failures only through exceptions raised
            // during Send.
            await _mediator.Send(new ClientInvoiceMasterUpdateInputPort(clientInvoice, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
