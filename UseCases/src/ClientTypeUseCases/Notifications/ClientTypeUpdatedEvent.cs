using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientTypeUseCases.Notifications;

/// <summary>
/// Carries the updated ClientType and who updated it; published to all registered handlers.
/// </summary>
public record ClientTypeUpdatedEvent
(
    ClientType ClientType,
    string UpdatedBy
) : INotification;
