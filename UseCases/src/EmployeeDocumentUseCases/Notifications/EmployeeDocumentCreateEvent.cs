/*
 * MediatR notification carrying a newly created employee document and its creator's name.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeDocumentUseCases.Notifications;

public record EmployeeDocumentCreateEvent( EmployeeDocument Document, string CreatedBy ) : INotification;
