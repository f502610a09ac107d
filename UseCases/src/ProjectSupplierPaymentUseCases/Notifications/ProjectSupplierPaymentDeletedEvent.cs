/*
 * MediatR notification carrying the payment entity and the deleter as a plain name string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Notifications;

public record ProjectSupplierPaymentDeletedEvent(ProjectSupplierPayment SupplierPayment, string DeletedBy) : INotification;
