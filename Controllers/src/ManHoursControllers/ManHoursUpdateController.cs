/*
 * Serves PUT api/ManHoursUpdate. It sends the ManHoursUpdateData from the body and the
 * loggedUserId from the query in a ManHoursUpdateInputPort, then returns a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] ManHoursUpdateData manHours, int loggedUserId)
        {
            await _mediator.Send(new ManHoursUpdateInputPort(manHours, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
