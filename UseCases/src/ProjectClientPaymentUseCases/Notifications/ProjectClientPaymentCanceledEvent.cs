/*
 * MediatR notification carrying a canceled client payment and who canceled it.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Notifications;

public record ProjectClientPaymentCanceledEvent(ProjectClientPayment ClientPayment, string CanceledBy) : INotification;
