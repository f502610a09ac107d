using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;
using UseCasesDTOs.ProjectExpense;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort para modificar un ProjectExpense
    /// </summary>
    public record ProjectExpenseUpdateInputPort(ProjectExpenseUpdateData Expense, int LoggedUserId) : IRequest;
}
