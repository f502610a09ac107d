/*
 * Serves GET api/ClientTypeSimpleList and returns client types as GenericCatalog entries. A new
 * presenter goes with the MediatR request, and its Content is returned after the send.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs._Common;
using MediatR;
using Presenters.ClientTypePresenters;
using UseCases.ClientTypeUseCases.Requests;

namespace Controllers.ClientTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientTypeSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // A new instance on each call keeps the results of concurrent requests apart.
            var presenter = new ClientTypeSimpleListPresenter();

            await _mediator.Send(new ClientTypeSimpleListInputPort(presenter));

            return presenter.Content;
        }
    }
}
