/*
 * Maps the Results of a paged log event query to list items ordered newest first, with event and
 * entity types given as GetDescription text.
 */
using System.Text;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using Presenters;
using UseCasesDTOs.LogEvent;

namespace Presenters.LogEventPresenters
{
    public class LogEventListPresenter : IPresenter<PagedResult<LogEvent>, List<LogEventListItem>>
    {
        public List<LogEventListItem> Content { get; private set; } = null!;

        public void Handle(PagedResult<LogEvent> response)
        {
            // Payload uses PayloadJson when it is set and otherwise decodes the raw Payload bytes
            // as UTF-8; the sort covers only the items in Results.
            Content = response.Results.Select(t => new LogEventListItem
            {
                Id = t.Id,
                CreatedDate = t.CreatedDate,
                EventSummary = t.EventSummary,
                EventType = t.EventType.GetDescription(),
                EntityType = t.EntityType.GetDescription(),
                Payload = t.PayloadJson ?? Encoding.UTF8.GetString(t.Payload)
            }).OrderByDescending(l => l.CreatedDate).ToList();
        }
    }
}
