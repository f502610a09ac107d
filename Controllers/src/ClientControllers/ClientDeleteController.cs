/*
 * Deletes a client via PATCH api/ClientDelete/{clientId}. It passes the id and the caller's id to
 * MediatR and returns the shared deleted message once the handler completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDeleteController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDeleteController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientId:int}")]
        public async Task<string> Delete(int clientId, int loggedUserId) {
            var request = new ClientDeleteInputPort(clientId, loggedUserId);
            // A handler exception surfaces here, so the deleted message is returned only on
            // success.
            await _mediator.Send(request);
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
