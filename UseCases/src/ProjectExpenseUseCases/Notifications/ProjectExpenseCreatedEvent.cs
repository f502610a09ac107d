/*
 * MediatR notification carrying a CreatedBy string, the project expense and an EstimatedExceeded
 * flag; as a record it compares by value.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectExpenseUseCases.Notifications;

public record ProjectExpenseCreatedEvent(string CreatedBy, ProjectExpense ProjectExpense, bool EstimatedExceeded) 
    : INotification;
