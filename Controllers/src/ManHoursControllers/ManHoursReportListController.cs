/*
 * Serves GET api/ManHoursReportList. It sends manHoursPeriodId with a new presenter in a
 * ManHoursExtendedListInputPort and returns the ManHoursReportListItem list the handler places in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursReportListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursReportListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<UseCasesDTOs.ManHours.ManHoursReportListItem>> Get(int manHoursPeriodId)
        {
            var presenter = new ManHoursReportListPresenter();
            await _mediator.Send(new ManHoursExtendedListInputPort(manHoursPeriodId, presenter));
            return presenter.Content!;
        }
    }
}
