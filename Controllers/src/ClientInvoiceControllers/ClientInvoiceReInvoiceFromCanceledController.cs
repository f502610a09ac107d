/*
 * Re-invoices from a canceled invoice on PATCH and returns the presenter's dictionary. The
 * canceled invoice's id arrives as a query value.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceReInvoiceFromCanceledController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceReInvoiceFromCanceledController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route template, so both ints bind from the query, e.g. PATCH
        /// api/ClientInvoiceReInvoiceFromCanceled?canceledInvoiceId=8&amp;loggedUserId=3.
        /// </summary>
        [HttpPatch]
        public async Task<IDictionary<string, object>> ReInvoice(int canceledInvoiceId, int loggedUserId)
        {
            ClientInvoiceReInvoiceFromCanceledPresenter presenter = new ClientInvoiceReInvoiceFromCanceledPresenter();
            await _mediator.Send(
                new ClientInvoiceReInvoiceFromCanceledInputPort(canceledInvoiceId, loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
