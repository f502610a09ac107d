/*
 * Lists a client business's documents. GET api/ClientDocumentAdvancedList reads clientBusinessId
 * from the query, sends it with a new presenter through MediatR and returns the list the handler
 * put in the presenter.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentUseCases.Requests;
using Presenters.ClientDocumentPresenters;
using UseCasesDTOs.ClientDocument;

using MediatR;


namespace Controllers.ClientDocumentControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentAdvancedListController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentAdvancedListController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientDocumentAdvancedListItem>> Get(int clientBusinessId) {
            var presenter = new ClientDocumentAdvancedListPresenter();
            var request = new ClientDocumentAdvancedListInputPort(clientBusinessId, presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
