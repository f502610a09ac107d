/*
 * Approves a client business via PATCH. The route id and the caller's id are sent as a MediatR
 * request, and a fixed updated message is returned once it completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusinessApproveController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusinessApproveController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientBusinessId:int}")]
        public async Task<string> Approve(int clientBusinessId, int loggedUserId) {
            var request = new ClientBusinessApproveInputPort(clientBusinessId, loggedUserId);
            // If the handler throws, the exception propagates from this await and the message is
            // never returned.
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
