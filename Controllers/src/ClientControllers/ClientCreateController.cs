/*
 * Creates a client from a JSON body. The client data, the caller's id and a new presenter go
 * through MediatR, and the presenter's dictionary is the response.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using UseCasesDTOs.Client;
using Presenters.ClientPresenters;

using MediatR;

namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientCreateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientCreateController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string,object>> Create([FromBody] ClientDto client, int loggedUserId) {
            var presenter = new ClientCreatedPresenter();
            var request = new ClientCreateInputPort(client, loggedUserId, presenter);
            // Content is read only after this await, because the handler writes it during Send.
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
