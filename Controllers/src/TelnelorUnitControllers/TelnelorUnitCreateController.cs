/*
 * Accepts POST api/TelnelorUnitCreate with a JSON body and a loggedUserId query value, sends both
 * as one create request, and returns a fixed created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.TelnelorUnitUseCases.Requests;
using UseCasesDTOs.TelnelorUnit;
using Presenters._CommonPresenters;

namespace Controllers.TelnelorUnitControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] TelnelorUnitCommonEditableData telnelorUnit, int loggedUserId)
        {
            await _mediator.Send(new TelnelorUnitCreateInputPort(telnelorUnit, loggedUserId));

            // Reached only when Send does not throw.
            return GenericMessagePresenter.CreatedMessage;
        }

    }
}
