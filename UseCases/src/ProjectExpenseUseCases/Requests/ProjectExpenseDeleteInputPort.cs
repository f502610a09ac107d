using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort para eliminar un gasto
    /// </summary>
    public record ProjectExpenseDeleteInputPort(int ProjectExpenseId, int LoggedUserId) : IRequest;
}
