/*
 * Serves PATCH api/ManHoursSalaryUpdate. It sends the body's ManHoursSalaryUpdateData and the
 * loggedUserId from the query in a ManHoursUpdateSalaryInputPort, then returns a fixed updated
 * message.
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
    public class ManHoursSalaryUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursSalaryUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPatch]
        public async Task<string> Update([FromBody] ManHoursSalaryUpdateData updateData, int loggedUserId)
        {
            await _mediator.Send(new ManHoursUpdateSalaryInputPort(updateData, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
