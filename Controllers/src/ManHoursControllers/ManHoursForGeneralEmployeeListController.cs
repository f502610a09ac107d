/*
 * Serves GET api/ManHoursForGeneralEmployeeList. It sends loggedUserId, manHoursPeriodId and a new
 * presenter in a ManHoursByUserListInputPort and returns the ManHoursProjectListItem list the
 * handler writes into the presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursForGeneralEmployeeListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursForGeneralEmployeeListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<UseCasesDTOs.ManHours.ManHoursProjectListItem>> Get(int loggedUserId, int manHoursPeriodId)
        {
            var presenter = new ManHoursForGeneralEmployeeListPresenter();
            await _mediator.Send(new ManHoursByUserListInputPort(loggedUserId, manHoursPeriodId, presenter));
            return presenter.Content!;
        }
    }
}
