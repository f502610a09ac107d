/*
 * Activates a client. A PATCH with the client id in the route and the caller's id in the query
 * becomes a MediatR request, and the generic updated message is returned.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientSetActiveController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientSetActiveController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// Non-integer ids fail the route constraint and never reach the action.
        /// </summary>
        [HttpPatch("{clientId:int}")]
        public async Task<string> SetActive(int clientId, int loggedUserId) {
            var request = new ClientSetActiveInputPort(clientId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
