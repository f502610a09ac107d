/*
 * MediatR request with no response value, carrying an Expense id and an output port for one
 * Expense.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ExpenseUseCases.Requests;

public record ExpenseSelectByIdInputPort(int Id, IOutputPort<Expense> OutputPort) : IRequest;
