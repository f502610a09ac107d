/*
 * Takes PUT api/DeregisterTypeUpdate with a JSON body and a loggedUserId query value, sends them
 * as one update request through MediatR, and returns a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.DeregisterTypeUseCases.Requests;
using UseCasesDTOs.DeregisterType;
using Presenters._CommonPresenters;

namespace Controllers.DeregisterTypeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DeregisterTypeUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route template, so no id comes from the path; whatever identifies the record
        /// arrives in the body.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] DeregisterTypeUpdateData deregisterType, int loggedUserId)
        {
            await _mediator.Send(new DeregisterTypeUpdateInputPort(deregisterType, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
