/*
 * Request for one client document by id, delivered through the output port.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentSelectByIdInputPort(int Id, IOutputPort<ClientDocument> OutputPort) : IRequest;
