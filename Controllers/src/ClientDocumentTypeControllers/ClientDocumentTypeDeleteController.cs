/*
 * Deletes a client document type with HTTP DELETE api/ClientDocumentTypeDelete/{id}. It forwards
 * the id and caller id to MediatR and returns the shared deleted message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentTypeUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;

namespace Controllers.ClientDocumentTypeControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeDeleteController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentTypeDeleteController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The int constraint rejects non-numeric ids at routing, before the action runs.
        /// </summary>
        [HttpDelete("{clientDocumentTypeId:int}")]
        public async Task<string> Delete(int clientDocumentTypeId, int loggedUserId) {
            var request = new ClientDocumentTypeDeleteInputPort(clientDocumentTypeId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
