/*
 * Handles DELETE api/ClientTypeDelete/{clientTypeId} by sending the id and the acting user's id
 * through MediatR, then returns a fixed deleted message.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ClientTypeUseCases.Requests;

namespace Controllers.ClientTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientTypeDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientTypeDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpDelete("{clientTypeId:int}")]
        public async Task<string> Delete(int clientTypeId, int loggedUserId)
        {
            await _mediator.Send(new ClientTypeDeleteInputPort(clientTypeId, loggedUserId));

            // This line is reached only when Send completes without an exception.
            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
