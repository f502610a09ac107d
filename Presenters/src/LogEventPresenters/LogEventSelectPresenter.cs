/*
 * Maps one log event to its select view, giving event and entity types as GetDescription text and
 * the payload as a string.
 */
using System.Text;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Services;
using Presenters;
using UseCasesDTOs.LogEvent;

namespace Presenters.LogEventPresenters
{
    public class LogEventSelectPresenter : IPresenter<LogEvent, LogEventSelect>
    {
        public LogEventSelect Content { get; private set; } = null!;

        public void Handle(LogEvent response)
        {
            // If PayloadJson is null the Payload bytes are decoded as UTF-8, and
            // Encoding.GetString throws when those bytes are null too.
            Content = new LogEventSelect
            {
                Id = response.Id,
                CreatedDate = response.CreatedDate,
                EventSummary = response.EventSummary,
                EventType = response.EventType.GetDescription(),
                EntityType = response.EntityType.GetDescription(),
                Payload = response.PayloadJson ?? Encoding.UTF8.GetString(response.Payload)
            };
        }
    }
}
