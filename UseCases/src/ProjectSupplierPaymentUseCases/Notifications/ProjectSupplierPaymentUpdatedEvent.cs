/*
 * MediatR notification carrying the payment entity and the updater as a plain name string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Notifications;

public record ProjectSupplierPaymentUpdatedEvent(ProjectSupplierPayment SupplierPayment, string UpdatedBy) : INotification;
