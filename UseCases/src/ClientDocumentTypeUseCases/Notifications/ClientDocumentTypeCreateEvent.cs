using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientDocumentTypeUseCases.Notifications;

/// <summary>
/// Carries the created ClientDocumentType and who created it; published to all registered handlers.
/// </summary>
public record ClientDocumentTypeCreateEvent
(
    ClientDocumentType ClientDocumentType,
    string CreatedBy
) : INotification;
