using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ClientDocumentTypeUseCases.Notifications;

/// <summary>
/// Carries the deleted ClientDocumentType and who deleted it; published to all registered handlers.
/// </summary>
public record ClientDocumentTypeDeleteEvent
(
    ClientDocumentType ClientDocumentType,
    string DeletedBy
) : INotification;
