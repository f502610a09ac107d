/*
 * Serves GET api/ManHoursEmployeeDetailList with employeeId and manHoursPeriodId in the query
 * string. It returns the presenter's project list items for that employee and period.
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
    public class ManHoursEmployeeDetailListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursEmployeeDetailListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursProjectListItem>> Get(int employeeId, int manHoursPeriodId)
        {
            // This presenter, named for general employees, is paired with
            // ManHoursByEmployeeListInputPort; its Content is the list returned, read only after
            // Send completes.
            var presenter = new ManHoursForGeneralEmployeeListPresenter();
            await _mediator.Send(new ManHoursByEmployeeListInputPort(employeeId,manHoursPeriodId,presenter));
            return presenter.Content;
        }
    }
}
