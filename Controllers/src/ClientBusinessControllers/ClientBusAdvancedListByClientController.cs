/*
 * Answers GET requests with one client's advanced business list. It wraps the route id and a fresh
 * presenter in a request, sends it through MediatR and returns what the handler stored in the
 * presenter.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters.ClientBusinessPresenters;
using UseCasesDTOs.ClientBusiness;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusAdvancedListByClientController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusAdvancedListByClientController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The int constraint means GET api/ClientBusAdvancedListByClient/7 binds clientId 7, while
        /// a non-numeric segment matches no route.
        /// </summary>
        [HttpGet("{clientId:int}")]
        public async Task<List<ClientBusinessAdvancedListItem>> Get(int clientId) {
            var presenter = new ClientBusAdvancedListPresenter();
            var request = new ClientBusAdvancedListByClientInputPort(clientId, presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
