/*
 * Turns one page of log events into a display DTO that keeps the paging figures and maps each
 * event to a list item, with descriptions in place of the raw type values. Handle must run before
 * Content is read.
 */
using System.Text;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using Presenters;
using UseCasesDTOs.LogEvent;

namespace Presenters.LogEventPresenters
{
    public class LogEventListPagedPresenter : IPresenter<PagedCollection<LogEvent>, LogEventPageItem>
    {
        /// <summary>
        /// Holds null until Handle runs, and each call replaces it.
        /// </summary>
        public LogEventPageItem Content { get; private set; } = null!;
        /// <summary>
        /// Copies the paging figures unchanged and maps the page's logs.
        /// </summary>
        public void Handle(PagedCollection<LogEvent> response)
        {
            // Payload decodes the raw bytes as UTF-8 only when PayloadJson is null. Newest-first
            // sorting happens after mapping and only within this page's logs.
            Content = new LogEventPageItem
            {
                CurrentPage = response.CurrentPage,
                PageSize = response.PageSize,
                PageCount = response.PageCount,
                RowCount = response.RowCount,
                FirstRowOnPage = response.FirstRowOnPage,
                LastRowOnPage = response.LastRowOnPage,
                Logs = response.Collection.Select(l => new LogEventListItem
                {
                    Id = l.Id,
                    CreatedDate = l.CreatedDate,
                    EventSummary = l.EventSummary,
                    EventType = l.EventType.GetDescription(),
                    EntityType = l.EntityType.GetDescription(),
                    Payload = l.PayloadJson ?? Encoding.UTF8.GetString(l.Payload)
                }).OrderByDescending(l => l.CreatedDate).ToList()
            };
        }
    }
}
