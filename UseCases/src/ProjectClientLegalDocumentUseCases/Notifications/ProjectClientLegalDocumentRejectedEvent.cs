/*
 * Rejection notice with the document and the rejecting user's name as text.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Notifications;

public record ProjectClientLegalDocumentRejectedEvent(ProjectClientLegalDocument ClientLegalDocument, string RejectedBy) : INotification;
