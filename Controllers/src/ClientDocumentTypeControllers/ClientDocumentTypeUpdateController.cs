/*
 * Updates a client document type from a PUT body. The update data and caller id are sent through
 * MediatR, and the generic updated message is returned once the handler finishes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientDocumentType;
using UseCases.ClientDocumentTypeUseCases.Requests;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentTypeControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeUpdateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentTypeUpdateController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] ClientDocumentTypeUpdateData clientDocumentType, int loggedUserId) {
            var request = new ClientDocumentTypeUpdateInputPort(clientDocumentType, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
