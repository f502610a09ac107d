/*
 * MediatR notification carrying an updated client payment and the user who registered it.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Notifications;

public record ProjectClientPaymentUpdatedEvent(ProjectClientPayment ClientPayment, string RegisteredBy) : INotification;
