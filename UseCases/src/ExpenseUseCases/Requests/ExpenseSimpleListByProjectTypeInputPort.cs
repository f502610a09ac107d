/*
 * MediatR request carrying an IsPm flag; since it declares no response type, any expense results
 * reach the caller only through OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ExpenseUseCases.Requests;

public record ExpenseSimpleListByProjectTypeInputPort(
    bool IsPm,
    IOutputPort<IEnumerable<Expense>> OutputPort
) : IRequest;
