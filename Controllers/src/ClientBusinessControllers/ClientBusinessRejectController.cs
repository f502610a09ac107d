/*
 * Rejects a client business. The route id, the notes and the caller's id are sent together as one
 * MediatR request, and the generic updated message is returned afterwards.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusinessRejectController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusinessRejectController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientBusinessId:int}")]
        public async Task<string> Reject(int clientBusinessId, string notes, int loggedUserId) {
            var request = new ClientBusinessRejectInputPort(clientBusinessId, notes, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
