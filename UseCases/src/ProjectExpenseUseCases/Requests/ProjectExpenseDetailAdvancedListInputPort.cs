using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using MediatR;

namespace UseCases.ProjectExpenseUseCases.Requests
{
    /// <summary>
    /// InputPort para buscar la lista de ProjectExpense que coincidan con IEnumerable criterio
    /// </summary>
    /// <param name="ProjectId"></param>
    /// <param name="ExpenseId"></param>
    /// <param name="OutputPort"></param>    
    public record ProjectExpenseDetailAdvancedListInputPort(int ProjectId, int ExpenseId, IOutputPort<IEnumerable<ProjectExpense>> OutputPort) : IRequest;
}
