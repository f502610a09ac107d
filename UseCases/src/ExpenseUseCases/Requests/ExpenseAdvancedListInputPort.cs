/*
 * MediatR request with no response value, carrying an output port typed for a sequence of Expense.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ExpenseUseCases.Requests;

public record ExpenseAdvancedListInputPort(IOutputPort<IEnumerable<Expense>> OutputPort) : IRequest;
