/*
 * Handles PATCH api/ClientInvoiceComments. The invoice id, comment text and user id all come from
 * the query string and go to MediatR in one input port; a fixed update message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientInvoiceUseCases.Requests;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceCommentsController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceCommentsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update(int invoiceId, string comments, int loggedUserId)
        {
            var inputPort = new ClientInvoiceCommentsInputPort(invoiceId, comments, loggedUserId);
            await _mediator.Send(inputPort);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
