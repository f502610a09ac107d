/*
 * MediatR notification carrying a deleted employee document; the name of who deleted it may be
 * null.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeDocumentUseCases.Notifications;

public record EmployeeDocumentDeleteEvent( EmployeeDocument Document, string? DeletedBy ) : INotification;
