/*
 * Contract for persisting log events, either one at a time or as a batch.
 */
using BELROREN.Domain.POCOEntities;

namespace Domain.Services.Interfaces;

public interface IEventLogService
{
    Task Save(LogEvent @event);

    Task Save(IEnumerable<LogEvent> events);
}
