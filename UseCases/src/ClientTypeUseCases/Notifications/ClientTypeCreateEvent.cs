using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientTypeUseCases.Notifications;

/// <summary>
/// Carries the created ClientType and who created it; published to all registered handlers.
/// </summary>
public record ClientTypeCreateEvent
(
    ClientType ClientType,
    string CreatedBy
) : INotification;
