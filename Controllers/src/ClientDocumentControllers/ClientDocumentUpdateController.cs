/*
 * Updates a client document from a PUT body. The update data and the caller's id are sent through
 * MediatR, and the generic updated message is returned, not any data from the handler.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using UseCasesDTOs.ClientDocument;
using Presenters._CommonPresenters;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentUpdateController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentUpdateController(IMediator mediator) {
                _mediator = mediator;
        }

        /// <summary>
        /// The route is just api/ClientDocumentUpdate, and loggedUserId comes from the query.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] ClientDocumentUpdateData clientDocument, int loggedUserId) {
            var request = new ClientDocumentUpdateInputPort(clientDocument, loggedUserId);
            await _mediator.Send(request);
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
