/*
 * Creates a client document. The POST body and the caller's id travel with a new presenter through
 * MediatR, and the dictionary the handler writes into the presenter is sent back.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using UseCasesDTOs.ClientDocument;
using Presenters.ClientDocumentPresenters;

using MediatR;

namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentCreateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentCreateController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string,object>> Create([FromBody] ClientDocumentCreateData clientDocument, int loggedUserId) {
            var presenter = new ClientDocumentCreatedPresenter();
            var request = new ClientDocumentCreateInputPort(clientDocument, loggedUserId, presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
