using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientIndustryUseCases.Notifications;

/// <summary>
/// Carries the deleted ClientIndustry and who deleted it; published to all registered handlers.
/// </summary>
public record ClientIndustryDeleteEvent
(
    ClientIndustry ClientIndustry,
    string DeletedBy
) : INotification;
