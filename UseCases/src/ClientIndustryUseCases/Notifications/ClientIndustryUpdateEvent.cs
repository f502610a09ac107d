using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientIndustryUseCases.Notifications;

/// <summary>
/// Carries the updated ClientIndustry and who updated it; published to all registered handlers.
/// </summary>
public record ClientIndustryUpdateEvent
(
    ClientIndustry ClientIndustry,
    string UpdatedBy
) : INotification;
