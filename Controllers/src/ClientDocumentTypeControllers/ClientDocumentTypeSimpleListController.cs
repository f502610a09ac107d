/*
 * Returns client document types as a list of GenericCatalog items. A request holding only a new
 * presenter goes through MediatR, and the list the handler stored is returned.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentTypeUseCases.Requests;
using Presenters.ClientDocumentTypePresenters;
using UseCasesDTOs._Common;

using MediatR;


namespace Controllers.ClientDocumentTypeControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeSimpleListController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentTypeSimpleListController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get() {
            // A new presenter per call keeps each response's list separate.
            var presenter = new ClientDocumentTypeSimpleListPresenter();
            var request = new ClientDocumentTypeSimpleListInputPort(presenter);
            await _mediator.Send(request);
            return presenter.Content;
        }
    }
}
