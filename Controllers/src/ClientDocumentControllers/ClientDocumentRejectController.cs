/*
 * Rejects a client document with notes. The route id, notes and caller id go into one MediatR
 * request, and the generic updated message is returned after the handler runs.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentRejectController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentRejectController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientDocumentId:int}")]
        public async Task<string> Reject(int clientDocumentId, string notes, int loggedUserId) {
            var request = new ClientDocumentRejectInputPort(clientDocumentId, notes, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
