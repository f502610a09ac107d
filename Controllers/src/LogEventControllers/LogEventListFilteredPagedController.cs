/*
 * Serves GET api/LogEventListFilteredPaged. It packs entity type, entity id and a date range into
 * LogEventFilterData, sends that with the page number, page size and a new presenter, and returns
 * the LogEventPageItem the handler writes.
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
    public class LogEventListFilteredPagedController : ControllerBase
    {
        private readonly IMediator _mediator;

        public LogEventListFilteredPagedController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<LogEventPageItem> Get(short entityType, int entityId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            var presenter = new LogEventListPagedPresenter();

            // Only the filter fields go into LogEventFilterData. currentPage and pageSize travel
            // as separate arguments, in the order the input port's constructor expects.
            await _mediator.Send(new LogEventListFilteredPagedInputPort(new LogEventFilterData
            {
                EntityType = entityType,
                EntityId = entityId,
                StartDate = startDate,
                EndDate = endDate
            },
                currentPage, pageSize, presenter));

            return presenter.Content!;
        }
    }
}
