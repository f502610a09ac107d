/*
 * Serves PUT api/ManHoursPeriodUpdate. It sends the ManHoursPeriodUpdateData body and the
 * query-string loggedUserId as an update request, then returns the shared update message.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ManHoursPeriodUseCases.Requests;
using UseCasesDTOs.ManHoursPeriod;

namespace Controllers.ManHoursPeriodControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursPeriodUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursPeriodUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPut]
        public async Task<string> Update([FromBody] ManHoursPeriodUpdateData manHoursPeriod, int loggedUserId)
        {
            // No presenter is used, so a call that completes always yields the same text; a thrown
            // exception replaces it.
            await _mediator.Send(new ManHoursPeriodUpdateInputPort(manHoursPeriod, loggedUserId));
            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
