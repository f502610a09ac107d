/*
 * Serves the advanced list of client document types on GET. It sends a request through MediatR and
 * returns whatever the presenter carried inside that request collected.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientDocumentTypePresenters;
using UseCases.ClientDocumentTypeUseCases.Requests;
using UseCasesDTOs.ClientDocumentType;

namespace Controllers.ClientDocumentTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientDocumentTypeAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientDocumentTypeAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientDocumentTypeAdvancedListItem>> Get()
        {
            // A new presenter is built for each call, so concurrent requests never share results.
            // Content is read only after Send has completed.
            ClientDocumentTypeAdvancedListPresenter presenter = new ClientDocumentTypeAdvancedListPresenter();
            await _mediator.Send(new ClientDocumentTypeAdvancedListInputPort(presenter));

            return presenter.Content;
        }
    }
}
