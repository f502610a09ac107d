/*
 * MediatR notification carrying a newly created client payment and its registering user.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Notifications;

public record ProjectClientPaymentCreatedEvent(ProjectClientPayment ClientPayment, string RegisteredBy) : INotification;
