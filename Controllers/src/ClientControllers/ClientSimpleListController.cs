/*
 * Returns the simple client list for GET api/ClientSimpleList. It sends a request that carries
 * only a new presenter through MediatR and returns the list the handler stored in it.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters.ClientPresenters;
using UseCasesDTOs.Client;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientSimpleListController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientSimpleListController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientSimpleListItem>> Get() {
            var presenter = new ClientSimpleListPresenter();
            var request = new ClientSimpleListInputPort(presenter);
            // The list is taken from the presenter only after the await.
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
