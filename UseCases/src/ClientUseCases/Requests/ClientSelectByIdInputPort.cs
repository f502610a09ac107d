/*
 * Request carrying an id and an IOutputPort typed for a single Client.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientUseCases.Requests;

public record ClientSelectByIdInputPort(int Id, IOutputPort<Client> OutputPort) : IRequest;
