/*
 * Creates a client business. The POST body and the caller's user id go into a request with a new
 * presenter, MediatR runs it, and the presenter's dictionary becomes the response.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters.ClientBusinessPresenters;
using UseCasesDTOs.ClientBusiness;

using MediatR;

namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusCreateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusCreateController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string,object>> Create([FromBody] ClientBusinessCreateData clientBusiness, int loggedUserId) {
            var presenter = new ClientBusCreatedPresenter();
            var request = new ClientBusCreateInputPort(clientBusiness, loggedUserId, presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
