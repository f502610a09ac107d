/*
 * Handles PUT on api/ClientBusUpdate. Business update data from the body and the acting user id
 * from the query string go through MediatR, then the shared updated message is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ClientBusinessUseCases.Requests;
using UseCasesDTOs.ClientBusiness;

namespace Controllers.ClientBusinessControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientBusUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientBusUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody]ClientBusinessUpdateData clientBusiness, int loggedUserId)
        {
            // An exception from the send propagates, so the message below is reached only when the
            // send succeeds.
            await _mediator.Send(new ClientBusUpdateInputPort(clientBusiness,  loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
