using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientIndustryUseCases.Notifications;

/// <summary>
/// Carries the created ClientIndustry and who created it; published to all registered handlers.
/// </summary>
public record ClientIndustryCreateEvent
(
    ClientIndustry ClientIndustry,
    string CreatedBy
) : INotification;
