/*
 * Takes a client type update from the request body, sends it with the caller's id through MediatR,
 * and replies with the shared update message.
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
    public class ClientTypeUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody]ClientTypeUpdateData clientType, int loggedUserId)
        {
            await _mediator.Send(new ClientTypeUpdateInputPort(clientType, loggedUserId));

            // Reached only once Send completes without throwing.
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
