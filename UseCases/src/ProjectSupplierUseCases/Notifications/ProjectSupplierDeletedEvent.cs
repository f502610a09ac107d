/*
 * MediatR notification carrying the ProjectSupplier entity and a DeletedBy name string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierUseCases.Notifications;

public record ProjectSupplierDeletedEvent(ProjectSupplier ProjectSupplier, string DeletedBy) : INotification;
