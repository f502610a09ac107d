/*
 * Serves GET api/ManHoursEmployeeById/{manHoursEmployeeId}. It passes a
 * ManHoursEmployeeSelectPresenter into the by-id request and returns its Content once Send has
 * finished.
 */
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
    public class ManHoursEmployeeByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursEmployeeByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The :int route constraint keeps non-numeric ids from matching, so only integer segments
        /// reach Get.
        /// </summary>
        [HttpGet("{manHoursEmployeeId:int}")]
        public async Task<ManHoursEmployeeSelectData> Get(int manHoursEmployeeId)
        {
            var presenter = new ManHoursEmployeeSelectPresenter();
            await _mediator.Send(new ManHoursEmployeeByIdInputPort(manHoursEmployeeId, presenter));
            return presenter.Content;
        }
    }
}
