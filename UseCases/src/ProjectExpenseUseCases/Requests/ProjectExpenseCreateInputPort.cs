using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;
using UseCasesDTOs.ProjectExpense;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort para agregar un gasto
    /// </summary>
    public record ProjectExpenseCreateInputPort(ProjectExpenseCreateData ProjectExpenseData, int ProjectId, int LoggedUserId) : IRequest;
}
