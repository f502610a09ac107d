/*
 * Re-invoices on POST from a ClientInvoiceCancelRequestData body and returns the dictionary its
 * presenter fills.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceReInvoiceController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceReInvoiceController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> ReInvoice(
            [FromBody] ClientInvoiceCancelRequestData reInvoiceData, int loggedUserId)
        {
            // The dictionary is read only after Send completes. Its keys and values are whatever
            // the presenter placed in Content during the handler's run.
            ClientInvoiceReInvoicePresenter presenter = new ClientInvoiceReInvoicePresenter();
            await _mediator.Send(new ClientInvoiceReInvoiceInputPort(reInvoiceData, loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
