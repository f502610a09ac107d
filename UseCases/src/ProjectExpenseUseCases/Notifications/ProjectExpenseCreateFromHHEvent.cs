/*
 * MediatR notification carrying a project expense, a RegisteredBy string and an EstimatedExceeded
 * flag, for Publish to every registered handler.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectExpenseUseCases.Notifications;

public record ProjectExpenseCreateFromHHEvent(
    ProjectExpense ProjectExpense,
    string RegisteredBy,
    bool EstimatedExceeded
) : INotification;
