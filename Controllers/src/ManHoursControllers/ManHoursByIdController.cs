/*
 * Serves GET api/ManHoursById/{id}. It creates a ManHoursSelectPresenter, hands it to the by-id
 * request, and returns the presenter's Content once Send completes.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs._Common;
using UseCasesDTOs.ManHours;
using UseCasesDTOs.Profile;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The :int constraint keeps non-integer segments such as /api/ManHoursById/abc from
        /// reaching this action.
        /// </summary>
        [HttpGet("{manHoursId:int}")]
        public async Task<ManHoursSelectData> Get(int manHoursId)
        {
            // The presenter type decides the returned shape; ManHoursExtendedById and
            // ManHoursForGeneralEmployeeById send this same ManHoursByIdInputPort with other
            // presenters.
            var presenter = new ManHoursSelectPresenter();
            await _mediator.Send(new ManHoursByIdInputPort(manHoursId, presenter));
            return presenter.Content;
        }
    }
}
