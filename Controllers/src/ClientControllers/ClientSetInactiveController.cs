/*
 * Deactivates a client with notes. The route id, notes and caller id go to MediatR in one request,
 * and the generic updated message is returned when it finishes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;

namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientSetInactiveController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientSetInactiveController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientId:int}")]
        public async Task<string> SetInactive(int clientId, string notes, int loggedUserId) {
            var request = new ClientSetInactiveInputPort(clientId, notes, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
