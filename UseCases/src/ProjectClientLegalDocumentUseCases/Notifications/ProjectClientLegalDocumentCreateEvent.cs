/*
 * Creation notice with the creator's name, the new document and its project's name.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Notifications;

public record ProjectClientLegalDocumentCreateEvent(string CreatedBy, ProjectClientLegalDocument ClientLegalDocument, string ProjectName) : INotification;
