using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.DeregisterTypeUseCases.Notifications;

/// <summary>
/// Carries the deleted DeregisterType and who deleted it; published to all registered handlers.
/// </summary>
public record DeregisterTypeDeleteEvent
(
    DeregisterType DeregisterType,
    string DeletedBy
) : INotification;
