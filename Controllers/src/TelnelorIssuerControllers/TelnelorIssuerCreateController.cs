/*
 * Accepts POST api/TelnelorIssuerCreate, sending the JSON body and the loggedUserId query value as
 * one create request, then replying with a fixed created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.TelnelorIssuerUseCases.Requests;
using UseCasesDTOs.TelnelorIssuer;
using Presenters._CommonPresenters;

namespace Controllers.TelnelorIssuerControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorIssuerCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorIssuerCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] TelnelorIssuerCommonEditableData telnelorIssuer, int loggedUserId)
        {
            await _mediator.Send(new TelnelorIssuerCreateInputPort(telnelorIssuer, loggedUserId));

            // Returned only after the awaited Send completes.
            return GenericMessagePresenter.CreatedMessage;
        }

    }
}
