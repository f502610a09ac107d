/*
 * MediatR notification carrying a deleted client payment and the user who registered it.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Notifications;

public record ProjectClientPaymentDeletedEvent(ProjectClientPayment ClientPayment, string RegisteredBy)  : INotification;
