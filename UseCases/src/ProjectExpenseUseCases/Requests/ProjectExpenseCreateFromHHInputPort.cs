using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort para crear o actualizar gasto a partir de HH valorizadas del mes
    /// </summary>
    public record ProjectExpenseCreateFromHHInputPort(int ProjectId, int CurrencyTypeId, string Period, decimal Amount) : IRequest;
}
