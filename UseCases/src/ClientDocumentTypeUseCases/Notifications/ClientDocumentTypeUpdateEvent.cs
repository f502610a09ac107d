using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientDocumentTypeUseCases.Notifications;

/// <summary>
/// Carries the updated ClientDocumentType and who updated it; published to all registered handlers.
/// </summary>
public record ClientDocumentTypeUpdateEvent
(
    ClientDocumentType ClientDocumentType,
    string UpdatedBy
) : INotification;
