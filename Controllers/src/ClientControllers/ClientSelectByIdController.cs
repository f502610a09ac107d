/*
 * Fetches one client by id. GET api/ClientSelectById/{id} sends the id and a new presenter through
 * MediatR and returns the ClientSelect the handler placed in it.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters.ClientPresenters;
using UseCasesDTOs.Client;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientSelectByIdController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientSelectByIdController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet("{id:int}")]
        public async Task<ClientSelect> Get(int id) {
            var presenter = new ClientSelectPresenter();
            var request = new ClientSelectByIdInputPort(id, presenter);
            await _mediator.Send(request);
            // Content is read after the await, because the handler fills it during Send.
            return presenter.Content;
        }
    }
}
