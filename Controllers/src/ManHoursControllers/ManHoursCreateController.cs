/*
 * Serves POST api/ManHoursCreate. The ManHoursCreateData body and a loggedUserId query value go
 * into a create request together with a ManHoursCreatePresenter, whose dictionary Content becomes
 * the response.
 */
using System.Collections.Generic;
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
    public class ManHoursCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create([FromBody] ManHoursCreateData manHours, int loggedUserId)
        {
            var presenter = new ManHoursCreatePresenter();
            // With [ApiController], an invalid body model is rejected with a 400 response before
            // this action runs, so Send is never reached in that case.
            await _mediator.Send(new ManHoursCreateInputPort(manHours, loggedUserId,presenter));
            return presenter.Content;
        }
    }
}
