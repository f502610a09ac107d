/*
 * Fetches one client document. GET api/ClientDocumentById/{id} sends the id with a new presenter
 * through MediatR and returns the ClientDocumentSelect the handler stored there.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters.ClientDocumentPresenters;
using UseCasesDTOs.ClientDocument;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentByIdController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentByIdController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet("{id:int}")]
        public async Task<ClientDocumentSelect> Get(int id) {
            var presenter = new ClientDocumentSelectPresenter();
            var request = new ClientDocumentSelectByIdInputPort(id, presenter);
            await _mediator.Send(request);
            // Content is read only after Send completes, since the handler fills it during the
            // call.
            return presenter.Content;
        }
    }
}
