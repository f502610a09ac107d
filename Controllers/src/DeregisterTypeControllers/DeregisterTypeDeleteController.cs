/*
 * Handles DELETE api/DeregisterTypeDelete/{id}, forwarding the route id and the query value
 * loggedUserId as one delete request, then replying with a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.DeregisterTypeUseCases.Requests;
using Presenters._CommonPresenters;

namespace Controllers.DeregisterTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DeregisterTypeDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint means only numeric segments reach this action; for example, DELETE
        /// api/DeregisterTypeDelete/abc matches no route here.
        /// </summary>
        [HttpDelete("{id:int}")]
        public async Task<string> Delete(int id, int loggedUserId)
        {
            await _mediator.Send(new DeregisterTypeDeleteInputPort(id, loggedUserId));

            return GenericMessagePresenter.DeletedMessage;
        }

    }
}
