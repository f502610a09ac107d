/*
 * Accepts POST api/DeregisterTypeCreate with a JSON body plus a loggedUserId value, sends both as
 * one create request through MediatR, and answers with a fixed created message.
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
    public class DeregisterTypeCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] DeregisterTypeCommonEditableData deregisterType, int loggedUserId)
        {
            await _mediator.Send(new DeregisterTypeCreateInputPort(deregisterType, loggedUserId));

            // The message is returned only after Send completes; if Send throws, the exception
            // propagates and the caller never sees this text.
            return GenericMessagePresenter.CreatedMessage;
        }

    }
}
