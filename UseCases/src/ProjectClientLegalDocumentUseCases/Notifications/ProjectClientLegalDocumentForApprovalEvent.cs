/*
 * Sent-for-approval notice carrying the document and the full User who made the change.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Notifications;

public record ProjectClientLegalDocumentForApprovalEvent(ProjectClientLegalDocument ClientLegalDocument, User UpdatedBy) : INotification;
