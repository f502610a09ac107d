/*
 * Request to update a client acceptance with new data, by the logged user.
 */
using MediatR;
using UseCasesDTOs.ClientAcceptance;

namespace UseCases.ClientAcceptanceUseCases.Requests;

public record ClientAcceptanceUpdateInputPort(ClientAcceptanceUpdateData ClientAcceptance, int LoggedUserId) : IRequest;
