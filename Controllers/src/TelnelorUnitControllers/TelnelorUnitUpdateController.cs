/*
 * Takes PUT api/TelnelorUnitUpdate with a JSON body and a loggedUserId query value, sends them
 * together as an update request, and returns a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.TelnelorUnitUseCases.Requests;
using UseCasesDTOs.TelnelorUnit;
using Presenters._CommonPresenters;

namespace Controllers.TelnelorUnitControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route segment, so the unit being updated has to be identified through the
        /// body.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] TelnelorUnitUpdateData telnelorUnit, int loggedUserId)
        {
            await _mediator.Send(new TelnelorUnitUpdateInputPort(telnelorUnit, loggedUserId));

            // Returned only after Send completes without throwing.
            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
