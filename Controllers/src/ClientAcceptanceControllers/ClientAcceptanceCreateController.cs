/*
 * Accepts a POST with client acceptance data in the body and the acting user id, sends a create
 * request through MediatR, and replies with the shared created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientAcceptanceUseCases.Requests;
using UseCasesDTOs.ClientAcceptance;

namespace Controllers.ClientAcceptanceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientAcceptanceCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientAcceptanceCreateController(IMediator mediator )
        {
            _mediator = mediator;
        }
        
        [HttpPost]
        public async Task<string> Create([FromBody] ClientAcceptanceCommonData clientAcceptance, int loggedUserId)
        {
            // loggedUserId is neither in the route nor marked FromBody, so it binds from the query
            // string. An exception from the send propagates, and the message is then not returned.
            await _mediator.Send(new ClientAcceptanceCreateInputPort(clientAcceptance, loggedUserId));
            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
