/*
 * MediatR notification carrying the payment entity and the canceller as a plain name string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.Notifications;

public record ProjectSupplierPaymentCanceledEvent(ProjectSupplierPayment SupplierPayment, string CanceledBy) : INotification;
