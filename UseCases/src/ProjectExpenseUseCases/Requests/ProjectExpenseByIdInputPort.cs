/*
 * Both ProjectId and ExpenseId are passed, and the expense goes to OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectExpenseUseCases.Requests;

public record ProjectExpenseByIdInputPort(int ProjectId, int ExpenseId, IOutputPort<Expense> OutputPort) : IRequest;
