/*
 * Serves GET api/ManHoursForGeneralEmployeeById/{manHoursId}. It sends the same
 * ManHoursByIdInputPort used by the other by-id controllers, paired with a
 * ManHoursForGeneralEmployeeSelectPresenter, and returns its project select data.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursForGeneralEmployeeByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursForGeneralEmployeeByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{manHoursId:int}")]
        public async Task<ManHoursProjectSelectData> Get(int manHoursId)
        {
            // Swapping this presenter changes the type of Content, so it must stay in step with
            // the ManHoursProjectSelectData that Get returns.
            var presenter = new ManHoursForGeneralEmployeeSelectPresenter();
            await _mediator.Send(new ManHoursByIdInputPort(manHoursId, presenter));
            return presenter.Content;
        }
    }
}
