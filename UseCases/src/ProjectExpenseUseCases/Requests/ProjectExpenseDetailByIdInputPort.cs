using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort que recibe un identificador de ProjectExpense y entrega su detalle
    /// </summary>
    public record ProjectExpenseDetailByIdInputPort(int ProjectExpenseId, IOutputPort<ProjectExpense> OutputPort) : IRequest;
}
