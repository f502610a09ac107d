/*
 * Deletes a client document with an HTTP DELETE. It sends the id and the caller's id to MediatR
 * and returns the shared deleted message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentDeleteController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentDeleteController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The template has no :int constraint, so a non-numeric id still matches the route and
        /// then fails binding, which ApiController reports as a 400.
        /// </summary>
        [HttpDelete("{clientDocumentId}")]
        public async Task<string> Delete(int clientDocumentId, int loggedUserId) {
            var request = new ClientDocumentDeleteInputPort(clientDocumentId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
