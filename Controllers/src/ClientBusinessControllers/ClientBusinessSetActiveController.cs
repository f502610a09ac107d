/*
 * Marks a client business active through PATCH. It forwards the id and caller id to MediatR and
 * returns the generic updated message, not data from the handler.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusinessSetActiveController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusinessSetActiveController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The constraint rejects non-integer segments at routing, before the action runs.
        /// </summary>
        [HttpPatch("{clientBusinessId:int}")]
        public async Task<string> SetActive(int clientBusinessId, int loggedUserId) {
            var request = new ClientBusinessSetActiveInputPort(clientBusinessId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
