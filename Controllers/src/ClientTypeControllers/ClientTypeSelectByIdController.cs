/*
 * Serves GET api/ClientTypeSelectById/{id} and returns one client type. A new presenter travels in
 * the MediatR request, and its Content, read once the send completes, becomes the response.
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
    public class ClientTypeSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Ids that are not integers fail to match this route.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<ClientTypeSelectData> Get(int id)
        {
            var presenter = new ClientTypeSelectPresenter();

            await _mediator.Send(new ClientTypeByIdInputPort(id, presenter));

            return presenter.Content;
        }
    }
}
