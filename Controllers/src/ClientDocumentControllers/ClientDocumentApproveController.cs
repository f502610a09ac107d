/*
 * Approves a client document through PATCH. The document id from the route and the caller's id
 * form a MediatR request, and the generic updated message is returned after it completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentApproveController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentApproveController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPatch("{clientDocumentId:int}")]
        public async Task<string> Approve(int clientDocumentId, int loggedUserId) {
            var request = new ClientDocumentApproveInputPort(clientDocumentId, loggedUserId);
            // Failures in the handler propagate from this await instead of reaching the return.
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
