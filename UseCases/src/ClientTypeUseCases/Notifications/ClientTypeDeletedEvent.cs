using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientTypeUseCases.Notifications;

/// <summary>
/// Carries the deleted ClientType and who deleted it; published to all registered handlers.
/// </summary>
public record ClientTypeDeletedEvent
(
    ClientType ClientType,
    string DeletedBy
) : INotification;
