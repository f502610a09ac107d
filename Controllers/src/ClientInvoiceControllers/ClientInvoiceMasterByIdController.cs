/*
 * Returns one client invoice master record on GET, found by the route id and sent together with
 * the caller's user id.
 */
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
    public class ClientInvoiceMasterByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceMasterByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Example: GET api/ClientInvoiceMasterById/12?loggedUserId=3 gives clientInvoiceId = 12
        /// and loggedUserId = 3. Both go into the input port with the presenter whose Content is
        /// returned.
        /// </summary>
        [HttpGet("{clientInvoiceId:int}")]
        public async Task<ClientInvoiceMasterSelectData> Get(int clientInvoiceId, int loggedUserId)
        {
            ClientInvoiceMasterSelectPresenter presenter = new ClientInvoiceMasterSelectPresenter();
            await _mediator.Send(new ClientInvoiceMasterByIdInputPort(clientInvoiceId, loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
