using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.DeregisterTypeUseCases.Notifications;

/// <summary>
/// Carries the created DeregisterType and who created it; published to all registered handlers.
/// </summary>
public record DeregisterTypeCreateEvent
(
    DeregisterType DeregisterType,
    string CreatedBy
) : INotification;
