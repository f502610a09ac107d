/*
 * Serves GET api/ManHoursPeriodById/{manHoursPeriodId}. It hands a ManHoursPeriodSelectPresenter
 * to the period by-id request and returns the select data the presenter holds after Send.
 */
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
    public class ManHoursPeriodByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursPeriodByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The :int constraint means non-numeric segments do not match; the id binds from the
        /// route, not from the query string.
        /// </summary>
        [HttpGet("{manHoursPeriodId:int}")]
        public async Task<ManHoursPeriodSelectData> Get(int manHoursPeriodId)
        {
            var presenter = new ManHoursPeriodSelectPresenter();
            await _mediator.Send(new ManHoursPeriodByIdInputPort(manHoursPeriodId, presenter));
            return presenter.Content;
        }
    }
}
