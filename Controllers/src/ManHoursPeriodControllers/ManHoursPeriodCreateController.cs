/*
 * Serves POST api/ManHoursPeriodCreate. The period data from the JSON body and loggedUserId from
 * the query string travel with a ManHoursPeriodCreatedPresenter into the create request, and the
 * presenter's dictionary Content is the response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPeriodPresenters;
using UseCases.ManHoursPeriodUseCases.Requests;
using UseCasesDTOs.ManHoursPeriod;

namespace Controllers.ManHoursPeriodControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursPeriodCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursPeriodCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create([FromBody] ManHoursPeriodCreateData manHoursPeriod, int loggedUserId)
        {
            
            // The presenter must exist before Send because the request carries it; Content is read
            // only after the await.
            var presenter = new ManHoursPeriodCreatedPresenter();
            await _mediator.Send(new ManHoursPeriodCreateInputPort(manHoursPeriod, loggedUserId, presenter));
            return presenter.Content;
        }
    }
}
