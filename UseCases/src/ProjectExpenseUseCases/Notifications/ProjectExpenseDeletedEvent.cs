/*
 * MediatR notification pairing a project expense with a DeletedBy string; publishing it reaches
 * each handler registered for this type.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectExpenseUseCases.Notifications;

public record ProjectExpenseDeletedEvent(
    string DeletedBy,
    ProjectExpense ProjectExpense
) : INotification;
