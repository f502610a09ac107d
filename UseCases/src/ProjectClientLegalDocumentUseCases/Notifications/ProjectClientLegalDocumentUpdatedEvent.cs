/*
 * Update notice with the document and the updating user's name as text.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Notifications;

public record ProjectClientLegalDocumentUpdatedEvent(ProjectClientLegalDocument ClientLegalDocument, string UpdatedBy) : INotification;
