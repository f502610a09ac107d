/*
 * Fetches one client document type. GET api/ClientDocumentTypeSelectById/{id} sends the id and a
 * new presenter through MediatR and returns the data the handler put in the presenter.
 */
using Microsoft.AspNetCore.Mvc;
using UseCases.ClientDocumentTypeUseCases.Requests;
using Presenters.ClientDocumentTypePresenters;
using UseCasesDTOs.ClientDocumentType;

using MediatR;


namespace Controllers.ClientDocumentTypeControllers {

    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeSelectByIdController:ControllerBase {
        private readonly IMediator _mediator;

        public ClientDocumentTypeSelectByIdController(IMediator mediator) {
                _mediator = mediator;
        }

        [HttpGet("{id:int}")]
        public async Task<ClientDocumentTypeSelectData> Get(int id) {
            var presenter = new ClientDocumentTypeSelectPresenter();
            var request = new ClientDocumentTypeSelectByIdInputPort(id, presenter);
            await _mediator.Send(request);
            // Content is read after the await, since the handler fills it during Send.
            return presenter.Content;
        }
    }
}
