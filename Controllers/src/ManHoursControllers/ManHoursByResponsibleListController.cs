/*
 * Serves GET api/ManHoursByResponsibleList?periodId=n. It sends a by-responsible request that
 * carries a list presenter, then returns the presenter's list.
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
    public class ManHoursByResponsibleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursByResponsibleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursListItem>> Get(int periodId)
        {
            var presenter = new ManHoursListPresenter();
            // Content is read after the await, so it holds whatever the request handling set on
            // the presenter; only the period is passed, with no user id.
            await _mediator.Send(new ManHoursByResponsibleInputPort(periodId, presenter));
            return presenter.Content;
        }
    }
}
