/*
 * MediatR notification; the creator name comes before the entity, the reverse of the deleted
 * event's order.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierUseCases.Notifications;

public record ProjectSupplierCreatedEvent(string CreatedByName, ProjectSupplier ProjectSupplier) : INotification;
