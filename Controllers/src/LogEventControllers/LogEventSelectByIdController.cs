/*
 * Serves GET api/LogEventSelectById/{id}. It sends the id and a new presenter in a
 * LogEventByIdInputPort and returns the LogEventSelect the handler writes into presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.LogEventPresenters;
using UseCases.LogEventUseCases.Requests;
using UseCasesDTOs.LogEvent;

namespace Controllers.LogEventControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class LogEventSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LogEventSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route constraint here, so any single path segment is accepted as the string
        /// id and passed on unchanged.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<LogEventSelect> Get(string id)
        {
            var presenter = new LogEventSelectPresenter();
            await _mediator.Send(new LogEventByIdInputPort(id, presenter));
            return presenter.Content!;
        }
    }
}
