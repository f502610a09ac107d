/*
 * Serves GET api/ClientTypeAdvancedList with no parameters and returns client type items. A new
 * presenter is passed through MediatR, and its Content is read once the send completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientType;
using MediatR;
using Presenters.ClientTypePresenters;
using UseCases.ClientTypeUseCases.Requests;

namespace Controllers.ClientTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientTypeAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientTypeAdvancedListItem>> Get()
        {
            var presenter = new ClientTypeAdvancedListPresenter();

            // The request carries only the presenter, so no filter or id reaches the handler.
            await _mediator.Send(new ClientTypeAdvancedListInputPort(presenter));

            return presenter.Content;
        }
    }
}
