/*
 * On PATCH api/ClientInvoicePreviousStatus/{invoiceId}, sends a previous-status command for that
 * invoice and returns the updated message.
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
    public class ClientInvoicePreviousStatusController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoicePreviousStatusController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Only the two ints are inputs. The route constraint rejects non-integer ids before the
        /// action runs.
        /// </summary>
        [HttpPatch("{invoiceId:int}")]
        public async Task<string> Update(int invoiceId, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoicePreviousStatusInputPort(invoiceId, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
