/*
 * MediatR request for one currency type history entry by Id, answered through OutputPort.
 */
using UseCases._Common.Ports; using BELROREN.Domain.POCOEntities.CatalogEntities; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeHistoryByIdInputPort(int Id,IOutputPort<CurrencyTypeHistory> OutputPort) : IRequest;
