/*
 * Answers GET api/ClientInvoiceDetailById/{clientInvoiceDetailId} by sending the detail id and a
 * new select presenter through MediatR. It returns the single detail record the presenter holds
 * once the send completes.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceDetailPresenters;
using UseCases.ClientInvoiceDetailUseCases.Requests;
using UseCasesDTOs.ClientInvoiceDetail;

namespace Controllers.ClientInvoiceDetailControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceDetailByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceDetailByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{clientInvoiceDetailId:int}")]
        public async Task<ClientInvoiceDetailSelectData> Get(int clientInvoiceDetailId)
        {
            var presenter = new ClientInvoiceDetailSelectPresenter();
            var inputPort = new ClientInvoiceDetailByIdInputPort(clientInvoiceDetailId, presenter);
            await _mediator.Send(inputPort);
            // The action returns presenter state, not a value from Send; the send's own result is
            // not used here.
            return presenter.Content;
        }
    }
}
