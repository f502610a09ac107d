/*
 * Serves GET api/ClientInvoicePaymentById/{clientInvoicePaymentId} and returns one payment record.
 * The id and a new presenter travel in a MediatR request, and the result is read back from the
 * presenter's Content once the send completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientInvoicePaymentDtos;
using MediatR;
using Presenters.ClientInvoicePaymentPresenters;
using UseCases.ClientInvoicePaymentUseCases.Requests;

namespace Controllers.ClientInvoicePaymentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoicePaymentByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientInvoicePaymentByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint rejects non-numeric segments before the action runs.
        /// </summary>
        [HttpGet("{clientInvoicePaymentId:int}")]
        public async Task<ClientInvoicePaymentSelectData> Get(int clientInvoicePaymentId)
        {
            var presenter = new ClientInvoicePaymentSelectPresenter();

            await _mediator.Send(new ClientInvoicePaymentByIdInputPort(clientInvoicePaymentId, presenter));

            return presenter.Content;
        }
    }
}
