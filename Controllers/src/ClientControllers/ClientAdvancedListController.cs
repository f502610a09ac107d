/*
 * Returns the advanced client list for GET api/ClientAdvancedList. A new presenter rides in a
 * parameterless request, the MediatR handler fills it, and its Content is returned.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters.ClientPresenters;
using UseCasesDTOs.Client;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientAdvancedListController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientAdvancedListController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientAdvancedListItem>> Get() {
            // A fresh presenter per call keeps one request's results out of another's response.
            var presenter = new ClientAdvancedListPresenter();
            var request = new ClientAdvancedListInputPort(presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
