/*
 * Sends a client business for approval. A PATCH carrying its id and the caller's id becomes a
 * MediatR request, and the generic updated message is returned when the handler completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusinessForApprovalController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusinessForApprovalController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// For example, PATCH api/ClientBusinessForApproval/12?loggedUserId=3 yields
        /// clientBusinessId 12 and loggedUserId 3.
        /// </summary>
        [HttpPatch("{clientBusinessId:int}")]
        public async Task<string> SendForApproval(int clientBusinessId, int loggedUserId) {
            var request = new ClientBusinessForApprovalInputPort(clientBusinessId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
