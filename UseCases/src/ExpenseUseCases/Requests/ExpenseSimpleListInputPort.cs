/*
 * MediatR request keyed by ProjectId with no response type; expense results come back through the
 * supplied OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ExpenseUseCases.Requests;

public record ExpenseSimpleListInputPort(
    int ProjectId,
    IOutputPort<IEnumerable<Expense>> OutputPort
) : IRequest;
