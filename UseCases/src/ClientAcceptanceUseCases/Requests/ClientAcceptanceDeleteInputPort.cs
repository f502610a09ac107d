/*
 * Request to delete one client acceptance by id, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientAcceptanceUseCases.Requests;

public record ClientAcceptanceDeleteInputPort(int ClientAcceptanceId, int LoggedUserId) : IRequest;
