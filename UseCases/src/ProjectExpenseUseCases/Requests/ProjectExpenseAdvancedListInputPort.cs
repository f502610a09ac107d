/*
 * OutputPort receives a tuple: the expenses for ProjectId and one decimal value.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectExpenseUseCases.Requests;

public record ProjectExpenseAdvancedListInputPort(int ProjectId, IOutputPort<(IEnumerable<Expense>, decimal)> OutputPort) : IRequest;
