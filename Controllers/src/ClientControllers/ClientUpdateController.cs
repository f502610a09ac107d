/*
 * Updates a client from a PUT body. The client data and the caller's id go to MediatR, and the
 * generic updated message is returned with no data from the handler.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using UseCasesDTOs.Client;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientUpdateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientUpdateController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// loggedUserId, a simple type with no attribute, comes from the query string.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] ClientDto client, int loggedUserId) {
            var request = new ClientUpdateInputPort(client, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
