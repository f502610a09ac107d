/*
 * Serves GET api/ManHoursSalaryView. It sends employeeId and periodId with a new presenter in a
 * ManHoursEmployeeByIdAndPeriodInputPort and returns the ManHoursSalarySelectData the handler
 * writes into presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursSalaryViewController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursSalaryViewController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<ManHoursSalarySelectData> Get(int employeeId, int periodId)
        {
            var presenter = new ManHoursSalaryViewPresenter();
            await _mediator.Send(new ManHoursEmployeeByIdAndPeriodInputPort(employeeId, periodId, presenter));
            return presenter.Content!;
        }
    }
}
