/*
 * Request carrying an id and an IOutputPort typed for a single ClientType.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientTypeUseCases.Requests;

public record ClientTypeByIdInputPort(int Id, IOutputPort<ClientType> OutputPort) : IRequest;
