/*
 * MediatR notification pairing a project expense with an UpdatedBy string; the record holds the
 * entity reference rather than a copy.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectExpenseUseCases.Notifications;

public record ProjectExpenseUpdatedEvent(
    string UpdatedBy,
    ProjectExpense ProjectExpense
) : INotification;
