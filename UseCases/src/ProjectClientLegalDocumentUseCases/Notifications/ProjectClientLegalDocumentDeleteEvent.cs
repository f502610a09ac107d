/*
 * Deletion notice with the document and the deleting user's name as text.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Notifications;

public record ProjectClientLegalDocumentDeleteEvent(ProjectClientLegalDocument ClientLegalDocument, string DeletedBy) : INotification;
