/*
 * Rejects an invoice on POST using ClientInvoiceCanceledData from the body and returns the updated
 * message.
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
    public class ClientInvoiceRejectInvoiceController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceRejectInvoiceController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The action is named Update, but routing uses only the controller route and the HTTP
        /// method, so the name does not affect the URL.
        /// </summary>
        [HttpPost]
        public async Task<string> Update(
            [FromBody] ClientInvoiceCanceledData canceledInvoice, int loggedUserId)
        {
            await _mediator.Send(new ClientInvoiceRejectInvoiceInputPort(canceledInvoice, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
