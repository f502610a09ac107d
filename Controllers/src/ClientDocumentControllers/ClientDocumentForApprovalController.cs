/*
 * Sends a client document for approval. A PATCH with the document id and caller id becomes a
 * MediatR request, and the generic updated message is returned once it finishes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentForApprovalController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentForApprovalController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// For example, PATCH api/ClientDocumentForApproval/9?loggedUserId=1 binds 9 and 1.
        /// </summary>
        [HttpPatch("{clientDocumentId:int}")]
        public async Task<string> ForApproval(int clientDocumentId, int loggedUserId) {
            var request = new ClientDocumentForApprovalInputPort(clientDocumentId, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
