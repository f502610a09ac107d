/*
 * MediatR notification carrying the new payment entity and the creator as a name string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Notifications;

public record ProjectSupplierPaymentCreatedEvent(ProjectSupplierPayment SupplierPayment, string CreatedBy) : INotification;
