/*
 * Request carrying a ClientDto, the acting user's id and an IOutputPort for one Client.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.Client;

namespace UseCases.ClientUseCases.Requests;

public record ClientCreateInputPort(ClientDto Client, int LoggedUserId, IOutputPort<Client> OutputPort) : IRequest;
