/*
 * Serves GET api/ManHoursEmployeeList. It sends the period and the logged user together with a
 * ManHoursEmployeeListPresenter, then returns the employee list items left in that presenter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursEmployeeListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursEmployeeListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursEmployeeListItem>> Get(int manHoursPeriodId, int loggedUserId)
        {
            var presenter = new ManHoursEmployeeListPresenter();
            // Content is read after the await, so the list reflects whatever the request handling
            // set on the presenter; both ids bind from the query string.
            await _mediator.Send(new ManHoursEmployeeListInputPort(manHoursPeriodId, loggedUserId, presenter));
            return presenter.Content;
        }
    }
}
