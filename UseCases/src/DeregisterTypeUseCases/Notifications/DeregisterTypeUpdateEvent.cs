using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.DeregisterTypeUseCases.Notifications;

/// <summary>
/// Carries the updated DeregisterType and who updated it; published to all registered handlers.
/// </summary>
public record DeregisterTypeUpdateEvent
(
    DeregisterType DeregisterType,
    string UpdatedBy
) : INotification;
