/*
 * Deletes a client business through a PATCH route. The id pair is sent as a MediatR request with
 * no presenter, and the shared deleted message is returned after the handler finishes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientBusinessUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientBusinessControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusinessDeleteController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientBusinessDeleteController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The route is api/ClientBusinessDelete/{id}, and the int constraint keeps non-numeric ids
        /// from matching.
        /// </summary>
        [HttpPatch("{clientBusinessId:int}")]
        public async Task<string> Delete(int clientBusinessId, int loggedUserId) {
            var request = new ClientBusinessDeleteInputPort(clientBusinessId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
