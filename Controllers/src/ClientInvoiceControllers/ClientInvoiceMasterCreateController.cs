/*
 * Creates a client invoice from the JSON body on POST. Unlike the endpoints that return fixed
 * messages, it returns a dictionary built by its presenter.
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
    public class ClientInvoiceMasterCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceMasterCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create(
            [FromBody] ClientInvoiceMasterCreateData clientInvoice, int loggedUserId)
        {
            // The presenter is the only channel back from the use case. Callers receive string
            // keys with untyped values and must know which keys the presenter writes.
            ClientInvoiceMasterCreatedPresenter presenter = new ClientInvoiceMasterCreatedPresenter();
            await _mediator.Send(new ClientInvoiceMasterCreateInputPort(clientInvoice, loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
