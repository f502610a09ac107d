/*
 * Serves GET api/ManHoursPeriodList with no parameters. It sends a period-list request carrying a
 * ManHoursPeriodListPresenter and returns the presenter's list after the request completes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPeriodPresenters;
using UseCases.ManHoursPeriodUseCases.Requests;
using UseCasesDTOs.ManHoursPeriod;

namespace Controllers.ManHoursPeriodControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursPeriodListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursPeriodListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursPeriodListItem>> Get()
        {
            var presenter = new ManHoursPeriodListPresenter();
            // A new presenter is created on each call, and the controller holds only the mediator,
            // so results of separate calls never share a presenter.
            await _mediator.Send(new ManHoursPeriodListInputPort(presenter));
            return presenter.Content;
        }
    }
}
