/*
 * Handles POST api/ClientTypeCreate by forwarding the client type data from the body and the user
 * id through MediatR, then replies with a fixed created message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ClientType;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientTypeUseCases.Requests;

namespace Controllers.ClientTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientTypeCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody]ClientTypeCommonData clientType, int loggedUserId)
        {
            // The create request takes ClientTypeCommonData, not the separate update type that
            // ClientTypeUpdateController uses.
            await _mediator.Send(new ClientTypeCreateInputPort(clientType, loggedUserId));

            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
