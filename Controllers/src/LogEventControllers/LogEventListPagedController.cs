/*
 * Serves GET api/LogEventListPaged. It sends currentPage, pageSize and a new presenter in a
 * LogEventListPagedInputPort and returns the LogEventPageItem the handler leaves in
 * presenter.Content, using the same presenter type as the filtered endpoint.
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
    public class LogEventListPagedController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LogEventListPagedController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Both values bind from the query string. For example, ?currentPage=2&amp;pageSize=20
        /// sends 2 and 20, and omitted values arrive as 0.
        /// </summary>
        [HttpGet]
        public async Task<LogEventPageItem> Get(int currentPage, int pageSize)
        {
            var presenter = new LogEventListPagedPresenter();

            await _mediator.Send(new LogEventListPagedInputPort(currentPage, pageSize, presenter));

            return presenter.Content!;
        }
    }
}
