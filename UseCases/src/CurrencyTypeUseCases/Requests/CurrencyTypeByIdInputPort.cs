/*
 * MediatR request for one currency type by Id, answered through OutputPort.
 */
using UseCases._Common.Ports; using BELROREN.Domain.POCOEntities.CatalogEntities; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeByIdInputPort(int Id, IOutputPort<CurrencyType> OutputPort) : IRequest;
