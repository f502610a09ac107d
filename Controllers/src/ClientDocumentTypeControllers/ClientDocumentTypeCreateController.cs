/*
 * Creates a client document type from a POST body and the caller's id, sent through MediatR
 * without a presenter. Success returns the generic created message rather than the new record.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentTypeUseCases.Requests;
using UseCasesDTOs.ClientDocumentType;
using Presenters._CommonPresenters;

using MediatR;

namespace Controllers.ClientDocumentTypeControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeCreateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentTypeCreateController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] ClientDocumentTypeCommonData clientDocumentType, int loggedUserId) {
            var request = new ClientDocumentTypeCreateInputPort(clientDocumentType, loggedUserId);
            // The created message is returned only if this await completes without an exception.
            await _mediator.Send(request);
            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
